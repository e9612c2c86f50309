// Stand-in for the game server's framework (CommonAI, CommonLang): the real host is not part of
// this project. Only the types and members that the plug-in uses, doing the plain thing each name
// says on in-memory state, so that the skills run and their results can be read back.
using System;
using System.Collections.Generic;
using System.Linq;

using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;

namespace CommonAI.Zone
{
    public class SkillTemplate
    {
        public object Properties;
        public int CoolDownMS;
        public int CostMP;
    }

    public class SpellTemplate
    {
        public int TemplateID;
    }

    public class AttackInfo
    {
        public object Properties;
    }

    public class KeyFrame
    {
        public AttackInfo Attack;
    }

    public class BuffTemplate : ICloneable
    {
        public int ID;
        public int LifeTimeMS;
        public object Properties;
        public KeyFrame HitKeyFrame;

        /// <summary>
        /// A copy with its own properties, so that editing it leaves the zone's template as it is.
        /// </summary>
        public object Clone()
        {
            BuffTemplate clone = (BuffTemplate)MemberwiseClone();
            clone.Properties = (Properties as ICloneable)?.Clone();
            clone.HitKeyFrame = new KeyFrame { Attack = new AttackInfo { Properties = (HitKeyFrame.Attack.Properties as ICloneable)?.Clone() } };
            return clone;
        }
    }

    public class UnitInfo
    {
        public enum UnitType
        {
            Ghost = 1,
            Boss = 2,
        }
        public object Properties;
        public UnitType UType;
        public int TemplateID;
    }

    public class SummonUnit
    {
    }

    /// <summary>
    /// The zone's templates. It holds no game data: a buff is made blank on its first ask.
    /// </summary>
    public class ZoneTemplates
    {
        private readonly Dictionary<int, BuffTemplate> buffs = new Dictionary<int, BuffTemplate>();
        public object ExtConfig = new ZaldaraConfig();

        public BuffTemplate GetBuff(int id)
        {
            BuffTemplate buff;
            if (!buffs.TryGetValue(id, out buff))
            {
                buff = new BuffTemplate
                {
                    ID = id,
                    Properties = new ZaldaraBuffProperties(),
                    HitKeyFrame = new KeyFrame { Attack = new AttackInfo { Properties = new ZaldaraAttackProperties() } },
                };
                buffs[id] = buff;
            }
            return buff;
        }
    }
}

namespace CommonAI.Zone.Formula
{
    public class AttackSource
    {
        public AttackInfo Attack;
        public BuffTemplate FromBuff;
        public SpellTemplate FromSpell;
        public InstanceZoneObject FromSpellUnit;
    }
}

namespace CommonAI.Zone.Instance
{
    public class InstanceZone
    {
        private int lastID;
        public readonly ZoneTemplates Templates = new ZoneTemplates();
        public readonly List<InstanceZoneObject> Objects = new List<InstanceZoneObject>();

        public void AddObject(InstanceZoneObject obj)
        {
            obj.ID = ++lastID;
            obj.Parent = this;
            Objects.Add(obj);
        }

        public void RemoveObject(InstanceZoneObject obj)
        {
            Objects.Remove(obj);
        }
    }

    public class InstanceZoneObject
    {
        public InstanceZone Parent { get; internal set; }
        public ZoneTemplates Templates { get { return Parent.Templates; } }
        public int ID { get; internal set; }
        public float X { get; set; }
        public float Y { get; set; }
        public bool IsActive { get; set; } = true;
    }

    public class InstanceUnit : InstanceZoneObject
    {
        public class BuffState
        {
            public BuffState(BuffTemplate data, InstanceUnit sender)
            {
                ID = data.ID;
                Data = data;
                Sender = sender;
            }
            public int ID { get; private set; }
            public BuffTemplate Data { get; private set; }
            public InstanceUnit Sender { get; private set; }
        }

        public class LaunchSkillParam
        {
            public LaunchSkillParam(int targetID, object targetPos, bool flag)
            {
            }
        }

        public InstanceUnit(UnitInfo info)
        {
            Info = info;
        }

        public UnitInfo Info { get; private set; }
        public int Force { get; set; }
        public int CurrentHP { get; set; }
        public int MaxHP { get; set; }
        public int CurrentMP { get; set; }
        public int MaxMP { get; set; }
        public float CurrentHP_Pct { get { return MaxHP > 0 ? CurrentHP * 100f / MaxHP : 0; } }
        public InstanceUnit Killer { get; private set; }
        public readonly List<BuffState> Buffs = new List<BuffState>();
        public readonly Dictionary<int, int> SkillCD = new Dictionary<int, int>();
        public readonly List<int> LaunchedSkills = new List<int>();

        public void AddHP(int hp, InstanceUnit source)
        {
            CurrentHP = Math.Max(0, Math.Min(MaxHP, CurrentHP + hp));
        }

        public void kill(InstanceUnit killer, bool flag = false, object data = null)
        {
            CurrentHP = 0;
            IsActive = false;
            Killer = killer;
        }

        public void addBuff(int buffID, InstanceUnit sender, bool flag = false)
        {
            addBuff(Templates.GetBuff(buffID), sender, flag);
        }

        public void addBuff(BuffTemplate buff, InstanceUnit sender, bool flag = false)
        {
            removeBuff(buff.ID);
            Buffs.Add(new BuffState(buff, sender));
        }

        public void AddBuff(int buffID, InstanceUnit sender)
        {
            addBuff(buffID, sender);
        }

        public BuffState GetBuffByID(int buffID)
        {
            return Buffs.Find(b => b.ID == buffID);
        }

        public void removeBuff(int buffID, string reason = null)
        {
            Buffs.RemoveAll(b => b.ID == buffID);
        }

        public void StartSkillCD(int skillID, int timeMS)
        {
            SkillCD[skillID] = timeMS;
        }

        public void ClearSkillCD(int skillID)
        {
            SkillCD.Remove(skillID);
        }

        public void launchSkill(int skillID, LaunchSkillParam param)
        {
            LaunchedSkills.Add(skillID);
        }
    }
}

namespace CommonAI.Zone.Helper
{
    public class HateSystem
    {
        public class HateInfo
        {
            public InstanceUnit Unit;
            public int HateValue;
        }

        private readonly List<HateInfo> hateList = new List<HateInfo>();

        public void OnHitted(InstanceUnit unit, AttackSource source, int value)
        {
            HateInfo info = hateList.Find(h => h.Unit == unit);
            if (info == null)
            {
                info = new HateInfo { Unit = unit };
                hateList.Add(info);
            }
            info.HateValue += value;
        }

        /// <summary>
        /// Fills the list with this unit's entries, highest hate first.
        /// </summary>
        public void GetHateList(List<HateInfo> list)
        {
            list.AddRange(hateList.OrderByDescending(h => h.HateValue));
        }

        public void Clear()
        {
            hateList.Clear();
        }
    }
}

namespace CommonLang
{
    public static class CMath
    {
        public static float getDistance(float x, float y, float x2, float y2)
        {
            return (float)Math.Sqrt((x2 - x) * (x2 - x) + (y2 - y) * (y2 - y));
        }

        /// <summary>
        /// True when (x2, y2) lies within r of (x, y).
        /// </summary>
        public static bool includeRoundPoint(float x, float y, float r, float x2, float y2)
        {
            return getDistance(x, y, x2, y2) <= r;
        }
    }
}
