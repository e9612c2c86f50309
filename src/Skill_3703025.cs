/*
 * Skill 3703025 chooses its attack profile per hit based on which spell caused the hit. OnInit
 * zeroes SkillOverAngerRecover on the template and caches the unit's first passive skill with
 * SkillID 99999. OnHitProcess first sets a default: the attacker's extraAcPro as magic attack with
 * coefficient 11.8. A hit from spell template 37030252 with a non-null gs replaces that with a
 * physical profile at coefficient 3.0.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraMsg;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_3703025 : UnitSkill
    {
        /// <summary>
        /// OnInit fills this from the unit's passive list. It is not assigned when no passive has
        /// SkillID 99999.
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
                // Because of the break, only the first matching passive is stored.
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
            // These defaults apply to every hit unless the override below matches, including hits
            // where FromSpell is null.
            battleExtraParms.MagicAtk = atk;
            battleExtraParms.PhyAtk = 0;
            battleExtraParms.DamageCoefficient = 11.8f;

            SpellTemplate spellTemplate =source.FromSpell;
            if (spellTemplate != null)
            {
                // All three conditions must hold for the override. For example, with extraAcPro
                // 200, a hit from 37030252 gives PhyAtk 200, MagicAtk 0 and coefficient 3.0, while
                // any other hit gives MagicAtk 200 and 11.8.
                if (spellTemplate.TemplateID == 37030252)
                {
                    if (gs != null)
                    {
                        battleExtraParms.MagicAtk = 0;
                        battleExtraParms.PhyAtk = atk;
                        battleExtraParms.DamageCoefficient = 3.0f;
                    }
                }
            }
            return (int)Error_code.Attack_ok;
        }


        #endregion

        /// <summary>
        /// SkillID returns this public static field; assigning to it changes the result for every
        /// instance.
        /// </summary>
        public static int _SkillID = 3703025;
    }
}
