/*
 * Skill 350643 starts every hit as magic damage from the attacker's mirrored Intelligence with
 * coefficient 0, then adjusts it by source spell. Spell template 3506431 also cuts the target's
 * current MP to a fifth and uses coefficient 1, while template 3506432 uses 3. OnInit zeroes the
 * template's SkillOverAngerRecover and caches the passive with SkillID 99999.
 */
using CommonAI.Zone.Spell.EffectInstance;
using CommonAI.Zone.Instance;

using CommonLang;
using CommonLang.IniParser;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.SkillEffect.PropertyModifier;
using ZaldaraCommon.Plugins;

namespace SyteVio.CustomSkill {
    /// <summary> 天将 陀螺200X 额外 1%法伤和 生命吸取20% </summary>
    class Skill_350643 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill {
        /// <summary>
        /// This is null unless OnInit finds a passive with SkillID 99999.
        /// </summary>
        public GameSkill bufSkill;

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {

            if (unit != null) {
                ZaldaraUnitProperties gtp = unit.mProp;
                if (gtp != null) {
                }
            }

            if (template != null) {
                ZaldaraSkillProperties stp = (template.Properties as ZaldaraSkillProperties);
                if (info != null) {
                }
                if (stp != null) {
                    stp.SkillOverAngerRecover = 0;//设置为0 不走  ZaldaraSkillInstance OnCast 时减怒气的逻辑
                }
            }


            if (unit.mProp.ServerData.Skills.UnitPassive != null) {
                foreach (GameSkill tGameSkill in unit.mProp.ServerData.Skills.UnitPassive) {
                    if (tGameSkill.SkillID == 99999) {
                        bufSkill = tGameSkill;
                        break;
                    }
                }
            }

        }
        public override int SkillID {
            get {
                return _SkillID;
            }
        }
        public static int _SkillID = 350643;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms) {


            int IntelligenceVal1 = attacker.MirrorProp.getPropValue((ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType)ExtraPropList
                .PropertiesName.GPName_Intelligence);

            battleExtraParms.MagicAtk = IntelligenceVal1;                      //法术攻击
            battleExtraParms.PhyAtk = 0;  //物理攻击
            // Coefficient 0 is the fallback when the hit comes from no spell or another template,
            // or when gs is null.
            battleExtraParms.DamageCoefficient = 0f;


            SpellTemplate spellTemplate1 = source.FromSpell;
            if (spellTemplate1 != null) {
                if (spellTemplate1.TemplateID == 3506431) {
                    if (gs != null) {


                        int currentMP = hitter.mUnit.CurrentMP;
                        // The cast truncates: MP 57 becomes (int)11.4 = 11, and an MP of 4 or less
                        // becomes 0.
                        hitter.mUnit.CurrentMP = (int)(0.2f * currentMP);

                        battleExtraParms.DamageCoefficient = 1f;
                    }
                }

                // This check is separate, but one TemplateID cannot match both values, so at most
                // one branch runs.
                if (spellTemplate1.TemplateID == 3506432) {
                    if (gs != null) {

                        battleExtraParms.DamageCoefficient = 3f;
                    }
                }

            }

            return 0;
        }




    }
}
