// Stand-in for the game server's framework (ZaldaraCommon): the real host is not part of this
// project. Only the types and members that the plug-in uses, doing the plain thing each name says
// on in-memory state, so that the skills run and their results can be read back.
using System;
using System.Collections.Generic;

using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Helper;
using CommonAI.Zone.Instance;

namespace ZaldaraCommon.Plugins
{
    public class GameSkill
    {
        public int SkillID { get; set; }
        public int SkillLevel { get; set; }
    }

    /// <summary>
    /// The plug-in's view of one unit: its stats, the buffs it sends with its attack and its hate.
    /// </summary>
    public class ZaldaraVirtual
    {
        private readonly HateSystem hateSystem = new HateSystem();
        public readonly List<BuffTemplate> SentBuffs = new List<BuffTemplate>();

        public ZaldaraVirtual(InstanceUnit unit)
        {
            mUnit = unit;
            MirrorProp = new UnitPropMirror(this);
        }

        public InstanceUnit mUnit { get; private set; }
        public ZaldaraUnitProperties mProp { get { return mUnit.Info.Properties as ZaldaraUnitProperties; } }
        public UnitInfo mInfo { get { return mUnit.Info; } }
        public UnitPropMirror MirrorProp { get; private set; }

        public void RegistSendBuff(BuffTemplate buf)
        {
            SentBuffs.Add(buf);
        }

        public HateSystem GetHateSystem()
        {
            return hateSystem;
        }
    }

    public class UnitPropMirror
    {
        private readonly ZaldaraVirtual unit;

        public UnitPropMirror(ZaldaraVirtual unit)
        {
            this.unit = unit;
        }

        public int getPropValue(ExtraPropList.ExtraPropType type)
        {
            return unit.mProp.ServerData.Prop.getPropList(type).BasicValue;
        }
    }

    public class BattleExtraParams
    {
        public int MagicAtk;
        public int PhyAtk;
        public float DamageCoefficient;
        public int ElementDamage;
        public int ElementDamagePer;
        public int KillRecoverHP;
    }

    public class ZaldaraUnitProperties
    {
        public readonly UnitServerData ServerData = new UnitServerData();
    }

    public class UnitServerData
    {
        public readonly UnitSkillData Skills = new UnitSkillData();
        public readonly UnitPropData Prop = new UnitPropData();
        public readonly GodData godData = new GodData();
    }

    public class UnitSkillData
    {
        public readonly List<GameSkill> UnitPassive = new List<GameSkill>();
    }

    /// <summary>
    /// The unit's stat entries by type; an entry is made on first use, with BasicValue 0.
    /// </summary>
    public class UnitPropData : Dictionary<ExtraPropList.ExtraPropType, ExtraPropList>
    {
        public ExtraPropList getPropList(ExtraPropList.ExtraPropType type)
        {
            ExtraPropList prop;
            if (!TryGetValue(type, out prop))
            {
                prop = new ExtraPropList();
                this[type] = prop;
            }
            return prop;
        }
    }

    public class GodData
    {
        public int GodSkillLv;
    }

    public class ZaldaraSkillProperties
    {
        public int SkillOverAngerRecover;
    }

    public class ZaldaraBuffProperties : ICloneable
    {
        public BuffAttributeData BuffAttributes = new BuffAttributeData();

        public object Clone()
        {
            return new ZaldaraBuffProperties
            {
                BuffAttributes = new BuffAttributeData { BuffPer = BuffAttributes.BuffPer, BuffAbs = BuffAttributes.BuffAbs, ShieldHP = BuffAttributes.ShieldHP },
            };
        }
    }

    public class BuffAttributeData
    {
        public int BuffPer;
        public int BuffAbs;
        public int ShieldHP;
    }

    public class ZaldaraAttackProperties : ICloneable
    {
        public ZaldaraAttackSkillAttributes AttackSkillAttributes = new ZaldaraAttackSkillAttributes();

        public object Clone()
        {
            ZaldaraAttackSkillAttributes a = AttackSkillAttributes;
            return new ZaldaraAttackProperties
            {
                AttackSkillAttributes = new ZaldaraAttackSkillAttributes { elementType = a.elementType, SkillAtk = a.SkillAtk, damageCoefficient = a.damageCoefficient },
            };
        }
    }

    public class ZaldaraAttackSkillAttributes
    {
        public enum ElementType
        {
            Fire = 1,
            Feng = 2,
            Ice = 3,
            EARTH = 4,
            Wood = 5,
            ET_Nature = 6,
            FIRE = Fire,
            ELEMENT_FIRE = Fire,
            ZALDARA_ATTACK_ELEMENT_WIND = Feng,
            ET_Ice = Ice
        }
        public ElementType elementType;
        public int SkillAtk;
        public float damageCoefficient;
    }

    /// <summary>
    /// One stat entry of a unit. ExtraPropType holds one value per stat: the names the skills
    /// use for the same stat are aliases of it, and 6, 52 and 53 keep the meaning the code casts
    /// them with (physical attack, control power, control resistance).
    /// </summary>
    public class ExtraPropList
    {
        public enum ExtraPropType
        {
            HpMax = 1,
            Hp = 2,
            SpMax = 3,
            MP = 4,
            MagicAttack = 5,
            PhysicalAttack = 6,
            MagicDefense = 7,
            PhysicalDefense = 8,
            SkillLevel = 9,
            Speed = 10,
            SpeedResist = 11,
            Accuracy = 12,
            Dodge = 13,
            CritRate = 14,
            PropFireDamage = 15,
            FengDamage = 16,
            INPROP_EARTH_ATK = 17,
            EPT_MagicMDmg = 18,
            anger = 19,
            Strength = 20,
            Intelligence = 21,
            PropSkillDamageIncrement = 22,
            MagicHurtDecreaseRate = 23,
            PhysicalHurtDecreaseRate = 24,
            FinalPremiumMagicAttack = 25,
            FinalPhysicalAttack = 26,
            PropMagicAtkSkill = 27,
            SkillOrBufEffectMagicAtk = 28,
            EP_Atk = 29,
            Atk = 30,
            AttrATK = 31,
            extraAcPro = 32,
            hit_effect = 33,
            INPROP_HIT = 34,
            PropAttackRate = 35,
            PAKDmgUP = 36,
            PropType_Atk_All = 37,
            EPT_MyWisdom = 38,
            Juice = 40,
            Physicamgigdef = 41,
            当前星级 = 42,
            ShowStoneID = 43,
            god_attr_2 = 44,
            SpellPower = 45,
            MCTPROP = 46,
            max_anger = 47,
            cut_anger = 48,
            PropSkillDamageDecrement = 49,
            PropSkillHealIncrement = 50,
            PropSkillHealDecrement = 51,
            FinalActiveProb = 52,
            FinalDefenses = 53,
            decrease_defence_rate = 54,
            OppositeMagicAtkAbsoRate = 55,
            外攻穿防 = 56,
            内攻穿防 = 57,
            STA = 58,
            ARTS = 59,
            POT = 60,
            Lay = 61,
            double_attack = 62,
            技能仇恨 = 63,
            真实伤害上限 = 64,
            MaxHP = HpMax,
            MAXHP = HpMax,
            MaxLife = HpMax,
            最大生命 = HpMax,
            当前生命 = Hp,
            MAXMP = SpMax,
            最大法力 = SpMax,
            MagicATK = MagicAttack,
            MagicAtk = MagicAttack,
            MAtk = MagicAttack,
            MgcAtk = MagicAttack,
            MAGIC_ATK = MagicAttack,
            PropMagicAtk = MagicAttack,
            MagicalAttack = MagicAttack,
            mag = MagicAttack,
            MAGATK = MagicAttack,
            ep_ratio_magatk = MagicAttack,
            内功攻击 = MagicAttack,
            PhyAtk = PhysicalAttack,
            PAtk = PhysicalAttack,
            PhysicalATK = PhysicalAttack,
            PhysicsAttack = PhysicalAttack,
            PHY_ATK = PhysicalAttack,
            PropType_Atk_Phy = PhysicalAttack,
            EP_PhyAtk = PhysicalAttack,
            外功攻击 = PhysicalAttack,
            atk = PhysicalAttack,
            Attack = PhysicalAttack,
            MagicDEF = MagicDefense,
            MDEF = MagicDefense,
            内功防御 = MagicDefense,
            PDEF = PhysicalDefense,
            PHY_DEF = PhysicalDefense,
            外功防御 = PhysicalDefense,
            Def = PhysicalDefense,
            Level = SkillLevel,
            等级 = SkillLevel,
            FIXEDLVL = SkillLevel,
            PropSkillLevel = SkillLevel,
            speed = Speed,
            SPEED = Speed,
            速度 = Speed,
            SPD = Speed,
            PropType_EquipAttackSpeed = Speed,
            haste = Speed,
            att_spd = Speed,
            SPDDEF = SpeedResist,
            PropType_EquipBrotherSpeed = SpeedResist,
            anti_haste = SpeedResist,
            att_spd_res = SpeedResist,
            HitPoint = Accuracy,
            Hits = Accuracy,
            hit = Accuracy,
            miss = Dodge,
            critical = CritRate,
            火伤害 = PropFireDamage,
            PropType_Atk_Element = PropFireDamage,
            WindAttack = FengDamage,
            ElementAtk = EPT_MagicMDmg,
            RageValue = anger,
            STR = Strength,
            improve_skill_damage = PropSkillDamageIncrement,
            BuffAtk = FinalActiveProb,
            AtkCtrlAdvantage = FinalActiveProb,
            PropType_EquipBossDizzyRes = FinalActiveProb,
            DeBuffRes = FinalDefenses,
            HoldToughness = FinalDefenses,
            PropType_EquipMonDizzyRes = FinalDefenses
        }

        public enum PropertiesName
        {
            GPName_Intelligence = ExtraPropType.Intelligence
        }

        public int BasicValue;
    }

    public class ZaldaraConfig
    {
        public float SUMMON_IDLEFOLLOW_DISTANCE_MAX;
    }

    public static class ZaldaraBattle
    {
        public enum HITRESULT
        {
            NORMAL = 0
        }
    }

    public class MyPower
    {
    }

    public class Force
    {
    }
}

namespace ZaldaraCommon.Plugins.Units
{
    public class ZaldaraInstancePlayer : InstanceUnit
    {
        private InstanceUnit lockTarget;

        public ZaldaraInstancePlayer(UnitInfo info) : base(info)
        {
        }

        public InstanceUnit getLockTarget()
        {
            return lockTarget;
        }

        public void setLockTarget(InstanceUnit target)
        {
            lockTarget = target;
        }

        public void ClearLockTarget()
        {
            lockTarget = null;
        }
    }
}

namespace ZaldaraCommon.Plugins.ZaldaraMsg
{
    public enum Error_code
    {
        Attack_ok = 0
    }
}

namespace ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills
{
    /// <summary>
    /// A skill of the plug-in. The host calls the public methods, which hand on to the hooks.
    /// </summary>
    public abstract class UnitSkill
    {
        public abstract int SkillID { get; }

        public void DoInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            OnInit(info, unit, ref template);
        }

        public int DoHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            return OnHitProcess(attacker, hitter, source, gs, ref battleExtraParms);
        }

        public bool DoSummonUnit(ZaldaraVirtual owner, SummonUnit summon, ref UnitInfo summonInfo, GameSkill gs)
        {
            return OnSummonUnit(owner, summon, ref summonInfo, gs);
        }

        protected virtual void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
        }

        protected virtual int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            return 0;
        }

        protected virtual bool OnSummonUnit(ZaldaraVirtual owner, SummonUnit summon, ref UnitInfo summonInfo, GameSkill gs)
        {
            return true;
        }
    }

    /// <summary>
    /// The buff handler of the plug-in, called by the host when a buff hits or ends.
    /// </summary>
    public abstract class UnitBuff
    {
        public virtual int OnHit(ZaldaraVirtual hitter, ZaldaraVirtual attacker, AttackSource source)
        {
            return 0;
        }

        public virtual void OnBuffEnd(ZaldaraVirtual hitter, InstanceUnit.BuffState state)
        {
        }

        public virtual int GetAbilityID()
        {
            return 0;
        }
    }
}
