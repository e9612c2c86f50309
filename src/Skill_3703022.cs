/*
 * Skill 3703022 clears SkillOverAngerRecover on its template at init and caches the unit's first
 * passive skill with SkillID 99999. On every hit it sends the attacker's extraAcPro straight to
 * PhyAtk with MagicAtk zeroed and a coefficient of 1.0, so the stat is passed on without scaling.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraMsg;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_3703022 : UnitSkill
    {
        /// <summary>
        /// OnInit assigns this from the unit's passive list. If the list is null or has no match,
        /// it keeps its previous value.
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

                // Only ZaldaraSkillProperties is changed. Any other type yields null from the
                // cast.
                if (prop != null)
                {
                    prop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Passives are checked in order, and the loop stops at the first one whose SkillID
                // is 99999.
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
            // A coefficient of 1.0 leaves the stat unscaled. For example, extraAcPro 180 gives
            // PhyAtk 180 and MagicAtk 0.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atk;
            battleExtraParms.DamageCoefficient = 1.0f;

            return (int)Error_code.Attack_ok;
        }


        #endregion

        /// <summary>
        /// SkillID returns this public static field, which is not readonly.
        /// </summary>
        public static int _SkillID = 3703022;
    }
}
