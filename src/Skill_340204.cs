/*
 * Skill 340204 sets SkillOverAngerRecover to zero on its template at init and looks up a passive
 * skill with SkillID 99999 in bufSkill. Each hit then sends the attacker's extraAcPro value into
 * PhyAtk, clears MagicAtk, and applies coefficient 2.1875, whatever the spell source or target.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraMsg;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_340204 : UnitSkill
    {
        /// <summary>
        /// OnInit sets this to the first matching passive skill. If there is no match, the field is
        /// left as it was.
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
                // The break means only the earliest passive with SkillID 99999 is stored.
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
            // This writes through the ref parameter and replaces any earlier values. For example,
            // extraAcPro 160 gives PhyAtk 160, MagicAtk 0 and coefficient 2.1875.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atk;
            battleExtraParms.DamageCoefficient = 2.1875f;

            return (int)Error_code.Attack_ok;
        }


        #endregion

        /// <summary>
        /// SkillID returns this value, and because the field is not readonly, any assignment to it
        /// changes the result for all instances.
        /// </summary>
        public static int _SkillID = 340204;
    }
}
