/*
 * Skill 3703034 follows the shared pattern with a halved physical profile. OnInit clears
 * SkillOverAngerRecover on the template and caches the unit's first passive skill with SkillID
 * 99999 in bufSkill. OnHitProcess uses the attacker's extraAcPro as PhyAtk, zeroes MagicAtk and
 * sets the coefficient to 0.5, ignoring the spell source.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraMsg;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_3703034 : UnitSkill
    {
        /// <summary>
        /// OnInit sets this to the first matching passive skill. If none is found, it keeps its
        /// earlier value.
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
                // The scan stops at the first passive whose SkillID is 99999.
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
            // The ref values are replaced on every call. For example, extraAcPro 260 gives PhyAtk
            // 260, MagicAtk 0 and coefficient 0.5.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atk;
            battleExtraParms.DamageCoefficient = 0.5f;
            return (int)Error_code.Attack_ok;
        }


        #endregion

        /// <summary>
        /// SkillID returns this field. Because it is writable, a change to it affects all
        /// instances.
        /// </summary>
        public static int _SkillID = 3703034;
    }
}
