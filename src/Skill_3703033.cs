/*
 * Skill 3703033 changes what a hit does depending on the spell that caused it. OnInit zeroes
 * SkillOverAngerRecover on the template and caches the unit's first passive skill with SkillID
 * 99999. OnHitProcess sets the attacker's extraAcPro as magic attack with coefficient 0.0. A hit
 * from spell template 37030331 also cuts the hitter's current MP to a fifth and raises the
 * coefficient to 1.0. A hit from template 37030332 raises the coefficient to 5.0.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraMsg;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_3703033 : UnitSkill
    {
        /// <summary>
        /// OnInit fills this from the unit's passives. When no passive has SkillID 99999, it is not
        /// assigned.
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

                // Only an ZaldaraSkillProperties gets SkillOverAngerRecover zeroed. Any other type
                // yields null here.
                if (prop != null)
                {
                    prop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Only the first matching passive is kept, because the loop breaks at the first
                // match.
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
            battleExtraParms.MagicAtk = atk;
            battleExtraParms.PhyAtk = 0;
            // Any hit that matches neither template below, including one with a null FromSpell,
            // keeps this coefficient of 0.0.
            battleExtraParms.DamageCoefficient = 0.0f;

            SpellTemplate spellTemplate = source.FromSpell;
            if (spellTemplate != null)
            {
                if (spellTemplate.TemplateID == 37030331)
                {
                    if (gs != null)
                    {
                        // The MP change is written straight to the hitter's unit before the method
                        // returns, and the cast truncates the result. For example, MP 157 becomes
                        // 31 after 31.4 is cut. Each qualifying hit applies the reduction again,
                        // so 100 becomes 20 and then 4.
                        var mp = hitter.mUnit.CurrentMP;
                        hitter.mUnit.CurrentMP = (int)(0.2f*mp);
                        battleExtraParms.DamageCoefficient = 1.0f;
                    }
                }
                // A TemplateID can match only one of the two values, so at most one branch runs
                // per hit.
                if (spellTemplate.TemplateID == 37030332)
                {
                    if (gs != null)
                    {
                        battleExtraParms.DamageCoefficient = 5.0f;
                    }
                }
            }

            return (int)Error_code.Attack_ok;
        }


        #endregion

        /// <summary>
        /// SkillID returns this public static, which can be reassigned at run time.
        /// </summary>
        public static int _SkillID = 3703033;
    }
}
