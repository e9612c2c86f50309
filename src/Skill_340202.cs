/*
 * Skill 340202 follows the same pattern as its siblings but uses a larger physical multiplier. At
 * init it clears SkillOverAngerRecover on the template's properties and caches the first passive
 * skill with SkillID 99999. On each hit it takes the attacker's extraAcPro, sends it to PhyAtk
 * with MagicAtk zeroed, and sets the coefficient to 3.0625.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraMsg;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_340202 : UnitSkill
    {
        /// <summary>
        /// OnInit assigns this from the unit's passive list. If the list is null or has no match,
        /// it is not assigned.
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

                // Any Properties type other than ZaldaraSkillProperties gives null here and is
                // left alone.
                if (prop != null)
                {
                    prop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // The scan stops at the first item whose SkillID is 99999, so duplicate entries
                // are ignored.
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
            // Overwriting MagicAtk and PhyAtk makes the hit purely physical. With extraAcPro 200,
            // PhyAtk becomes 200, MagicAtk 0 and DamageCoefficient 3.0625.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atk;
            battleExtraParms.DamageCoefficient = 3.0625f;

            return (int)Error_code.Attack_ok;
        }


        #endregion

        /// <summary>
        /// SkillID reads this static field on every access, so changing it affects all instances.
        /// </summary>
        public static int _SkillID = 340202;
    }
}
