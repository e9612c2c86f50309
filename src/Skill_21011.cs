/*
 * Defines a unit skill whose hit adds a buff cloned from template 51017 to the attacker's own unit
 * for 5000 ms, with BuffPer chosen by skill level. OnInit sets SkillOverAngerRecover to 0 and
 * records the first passive with SkillID 99999 in bufSkill. OnHitProcess clones the template once,
 * caches it in buf, and overwrites BuffPer and lifetime before each use. The hitter argument is
 * never read, so the unit that was struck does not change the outcome.
 */
using CommonAI.Zone;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    /// <summary>
    /// 心魔封闭：对施放者施加封闭效果（5秒），效果随技能等级提升
    /// </summary>
    class Skill_21011 : UnitSkill
    {
        /// <summary>
        /// 技能标记
        /// </summary>
        public static int _SkillID = 21011;
        /// <summary>
        /// 被动buff
        /// </summary>
        public GameSkill bufSkill;
        /// <summary>
        /// Cached clone shared by every hit of this instance. Each hit changes its BuffPer and
        /// lifetime in place.
        /// </summary>
        CommonAI.Zone.BuffTemplate buf = null;
        int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        float[] Coefficient = new float[] { 0.100f, 0.93f, 1.08f, 1.23f, 1.33f };
        /// <summary>
        /// BuffPer per skill level, indexed by SkillLevel - 1. There are 40 entries stepping by 6,
        /// for example 184 at level 20.
        /// </summary>
        int[] xixue = new int[] { 70, 76, 82, 88, 94, 100, 106, 112, 118, 124, 130, 136, 142, 148, 154, 160, 166, 172, 178, 184, 190, 196, 202, 208, 214, 220, 226, 232, 238, 244, 250, 256, 262, 268, 274, 280, 286, 292, 298, 304 };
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
                // The first passive with SkillID 99999 wins. Later matches are ignored because of
                // the break.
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
            //心魔封闭
            if (buf == null)
            {
                // GetBuff and Clone run only while buf is still null, which in practice means the
                // first hit.
                buf = attacker.mUnit.Templates.GetBuff(51017).Clone() as CommonAI.Zone.BuffTemplate;  //五感封闭
            }
            if (buf != null)
            {
                ZaldaraBuffProperties buffProp = buf.Properties as ZaldaraBuffProperties;
                // Level 5 reads xixue[4] = 94. A level outside 1 to 40 falls outside the table's
                // range.
                buffProp.BuffAttributes.BuffPer = xixue[gs.SkillLevel - 1];
                // 5000 ms, giving an effect that lasts 5 seconds.
                buf.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf);
            }

            // The attacker's unit is both the target and the source here, so the caster buffs
            // itself instead of the hit unit. The method returns 0 in every case.
            attacker.mUnit.addBuff(buf, attacker.mUnit);
            return 0;
            //传说技能
        }
    }
}
