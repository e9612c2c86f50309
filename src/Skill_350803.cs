/*
 * Skill 350803 triggers a chain. When the target carries buff 61046, the attacker launches skill
 * 350801, the self-destruct skill defined in Skill_350801. Its own hit changes no battle
 * parameters. OnInit zeroes the template's SkillOverAngerRecover and caches the passive with
 * SkillID 99999.
 */
using CommonAI.Zone.Spell.EffectInstance;
using CommonAI.Zone.Instance;

using CommonLang;
using CommonLang.IniParser;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.SkillEffect.PropertyModifier;
using ZaldaraCommon.Plugins;
using CommonAI.Zone.SkillEffect.CallMonster;


namespace SyteVio.CustomSkill {
    /// <summary> 木 前世今生 </summary>
    class Skill_350803 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill {
        /// <summary>
        /// OnInit sets this to the first passive with SkillID 99999. Otherwise it stays null.
        /// </summary>
        public GameSkill bufSkill;

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {

            if (unit != null) {
                ZaldaraUnitProperties gtp = unit.mProp;
                if (gtp != null) {
                }
            }

            if (template != null) {
                // The as-cast yields null for other Properties types, so the assignment is
                // skipped.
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
        public static int _SkillID = 350803;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms) {


            // When the target lacks buff 61046, fenBuf is null and nothing is launched.
            InstanceUnit.BuffState fenBuf = hitter.mUnit.GetBuffByID(61046);
            if (fenBuf != null) {
                // The skill is launched by the attacker, not the target. The first
                // LaunchSkillParam argument is the attacker's own ID.
                attacker.mUnit.launchSkill(350801, new InstanceUnit.LaunchSkillParam(attacker.mUnit.ID, null, false));
            }

            return 0;
        }




    }
}
