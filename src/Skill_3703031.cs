/*
 * Skill 3703031 zeroes SkillOverAngerRecover on its template at init and stores the unit's first
 * passive skill with SkillID 99999 in bufSkill. Every hit then uses the attacker's extraAcPro as
 * magic attack, sets PhyAtk to zero and applies coefficient 1.3. The spell source, hitter and gs
 * are not consulted.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraMsg;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_3703031 : UnitSkill
    {
        /// <summary>
        /// OnInit assigns this to the first matching passive skill. With no match, the field keeps
        /// whatever it held.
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

                // Any Properties type other than ZaldaraSkillProperties comes back null from the
                // cast and is untouched.
                if (prop != null)
                {
                    prop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // The loop goes through the passives in order and stops at the first one with
                // SkillID 99999.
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
            // The three ref fields are overwritten on each call. For example, extraAcPro 140 gives
            // MagicAtk 140, PhyAtk 0 and coefficient 1.3.
            battleExtraParms.MagicAtk = atk;
            battleExtraParms.PhyAtk = 0;
            battleExtraParms.DamageCoefficient = 1.3f;

            return (int)Error_code.Attack_ok;
        }


        #endregion

        /// <summary>
        /// This public static is not readonly, and SkillID returns its current value.
        /// </summary>
        public static int _SkillID = 3703031;
    }
}
