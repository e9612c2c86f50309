/*
 * Defines a unit skill that, on each hit, adds a buff cloned from template 51017 to the hit unit
 * for 5000 ms, with its BuffPer taken from a table by skill level. OnInit runs first: it sets
 * SkillOverAngerRecover on the template's properties to 0 and stores the first passive skill with
 * ID 99999 in bufSkill. OnHitProcess clones the buff template on first use, keeps that copy in
 * buf, and rewrites its BuffPer and lifetime on every later hit.
 */
using CommonAI.Zone;
using ZaldaraCommon.Plugins;

namespace SyteVio.CustomSkill
{
    /// <summary>
    /// 五感封闭：对目标施加五感封闭效果（5秒），效果随技能等级提升
    /// </summary>
    class Skill_21010 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill
    {
        /// <summary>
        /// 技能标记
        /// </summary>
        public static int _SkillID = 21010;
        /// <summary>
        /// 被动buff
        /// </summary>
        public GameSkill bufSkill;
        /// <summary>
        /// Cached clone of the buff template. It is created on the first hit and reused afterwards,
        /// so every hit of this skill instance edits the same object.
        /// </summary>
        CommonAI.Zone.BuffTemplate buf = null;
        /// <summary>
        /// BuffPer by skill level, indexed by SkillLevel - 1. The 40 entries rise by 6, from 70 at
        /// level 1 to 304 at level 40.
        /// </summary>
        int[] xixue = new int[] { 70, 76, 82, 88, 94, 100, 106, 112, 118, 124, 130, 136, 142, 148, 154, 160, 166, 172, 178, 184, 190, 196, 202, 208, 214, 220, 226, 232, 238, 244, 250, 256, 262, 268, 274, 280, 286, 292, 298, 304  };
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref CommonAI.Zone.SkillTemplate template)
        {
            if (unit != null)
            {
                var prop = unit.mProp;
                if (prop != null)
                {
                }
            }
            if (template != null)
            {
                var prop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (prop != null)
                {
                    prop.SkillOverAngerRecover = 0;
                }
            }

            //bufSkill
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Keeps only the first passive whose SkillID is 99999. If none matches, bufSkill
                // keeps whatever value it already held.
                foreach (var item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (item.SkillID == 99999)//捕捉技能包含ID
                    {
                        this.bufSkill = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 技能标记
        /// </summary>
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, CommonAI.Zone.Formula.AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            //给目标施加一个buff
            //五感封闭
            if (buf == null)
            {
                // The null check above limits this to the first hit; later hits skip GetBuff and
                // reuse this clone.
                buf = attacker.mUnit.Templates.GetBuff(51017).Clone() as CommonAI.Zone.BuffTemplate; //五感封闭
            }
            if (buf != null)
            {
                ZaldaraBuffProperties buffProp = buf.Properties as ZaldaraBuffProperties;
                // Level 1 reads xixue[0] = 70, and level 10 reads xixue[9] = 124.
                buffProp.BuffAttributes.BuffPer = xixue[gs.SkillLevel - 1];
                buf.LifeTimeMS = 5000;
                // The buff is registered with the attacker before it is added to the target below.
                attacker.RegistSendBuff(buf);
            }
            // The hit unit receives the buff, with the attacker's unit passed as its source.
            hitter.mUnit.addBuff(buf, attacker.mUnit);
            return 0;            //传说技能
        }
    }
}
