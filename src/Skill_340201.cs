/*
 * Skill 340201 changes its template once at init and then sets the attack values for each hit.
 * OnInit zeroes SkillOverAngerRecover and stores the unit's first passive skill with SkillID 99999
 * in bufSkill. OnHitProcess ignores the hitter and spell source and always uses the attacker's
 * extraAcPro as physical attack, scaled by 1.75.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraMsg;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_340201 : UnitSkill
    {
        /// <summary>
        /// OnInit fills this with the matching passive skill. When nothing matches, it keeps
        /// whatever value it already had.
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
                // The break keeps the first match. If several passives have SkillID 99999, the
                // later ones are skipped.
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
            // All three fields of the ref parameter are overwritten, so earlier values do not
            // survive. For example, extraAcPro 400 gives PhyAtk 400, MagicAtk 0 and coefficient
            // 1.75.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atk;
            battleExtraParms.DamageCoefficient = 1.75f;

            return (int)Error_code.Attack_ok;
        }


        #endregion

        /// <summary>
        /// This field is public and not readonly, so assigning it changes SkillID for every
        /// instance.
        /// </summary>
        public static int _SkillID = 340201;
    }
}
