/*
 * Skill 350755 runs the same OnInit as the other skills in this namespace: it zeroes the
 * template's SkillOverAngerRecover and caches the unit's passive with SkillID 99999. Its hit
 * handler, however, changes nothing.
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
    /// <summary> 奇门遁甲 </summary>
    class Skill_350755 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill {
        /// <summary>
        /// This is the first passive with SkillID 99999, or null when OnInit finds none.
        /// </summary>
        public GameSkill bufSkill;

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {

            if (unit != null) {
                ZaldaraUnitProperties gtp = unit.mProp;
                if (gtp != null) {
                }
            }

            if (template != null) {
                // This is null for other Properties types, so such templates keep their
                // SkillOverAngerRecover.
                ZaldaraSkillProperties stp = (template.Properties as ZaldaraSkillProperties);
                if (info != null) {
                }
                if (stp != null) {
                    stp.SkillOverAngerRecover = 0;//设置为0 不走  ZaldaraSkillInstance OnCast 时减怒气的逻辑
                }
            }


            if (unit.mProp.ServerData.Skills.UnitPassive != null) {
                // The loop breaks on the first match.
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
        public static int _SkillID = 350755;

        /// <summary>
        /// This handler leaves battleExtraParms exactly as the caller passed it and reads none of
        /// its arguments. It only returns 0.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms) {



            return 0;
        }




    }
}
