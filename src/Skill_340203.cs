/*
 * Skill 340203 sets up its template at init and gives every hit a fixed physical profile. OnInit
 * zeroes SkillOverAngerRecover and keeps the unit's first passive skill with SkillID 99999 in
 * bufSkill. OnHitProcess uses the attacker's extraAcPro as physical attack with coefficient 3.5
 * and always returns Attack_ok.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraMsg;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_340203 : UnitSkill
    {
        /// <summary>
        /// This holds the first passive skill with SkillID 99999 found by OnInit. It stays
        /// unchanged when no passive matches.
        /// </summary>
        public GameSkill bufSkill;

        #region UnitSkill overrides

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties prop = unit.mProp;
                if (prop != null)
                {
                }
            }

            if (template != null)
            {
                ZaldaraSkillProperties prop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }

                if (prop != null)
                {
                    prop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Items are checked in list order, and the loop exits at the first match.
                foreach (GameSkill item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (item.SkillID == 99999)
                    {
                        bufSkill = item;
                        break;
                    }
                }
            }
        }

        public override int SkillID => _SkillID;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int atk = attacker.MirrorProp.getPropValue(ExtraPropType.extraAcPro);
            // Neither the hitter nor the spell source affects the result. For example, extraAcPro
            // 120 gives PhyAtk 120, MagicAtk 0 and coefficient 3.5 on every hit.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atk;
            battleExtraParms.DamageCoefficient = 3.5f;

            return (int)Error_code.Attack_ok;
        }


        #endregion

        /// <summary>
        /// This is a mutable public static field; SkillID returns its current value.
        /// </summary>
        public static int _SkillID = 340203;
    }
}
