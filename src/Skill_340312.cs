/*
 * Skill 340312 prepares its template at init and fixes the attack profile for each hit. OnInit
 * clears SkillOverAngerRecover and caches the unit's first passive skill with SkillID 99999.
 * OnHitProcess reads the attacker's extraAcPro through MirrorProp and passes it as physical attack
 * with coefficient 1.4. The hitter, source and gs arguments are not used.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraMsg;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_340312 : UnitSkill
    {
        /// <summary>
        /// This is the passive skill found by OnInit. When the passive list is null or has no
        /// match, it is not assigned.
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

                // Only an ZaldaraSkillProperties is modified. Other types yield null from the as
                // cast.
                if (prop != null)
                {
                    prop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // The search stops at the first item whose SkillID equals 99999.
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
            // With MagicAtk set to zero, only PhyAtk carries attack. For example, extraAcPro 250
            // gives PhyAtk 250 and coefficient 1.4.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atk;
            battleExtraParms.DamageCoefficient = 1.4f;

            return (int)Error_code.Attack_ok;
        }


        #endregion

        /// <summary>
        /// This field is public static and writable, and SkillID reads it each time.
        /// </summary>
        public static int _SkillID = 340312;
    }
}
