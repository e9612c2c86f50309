/*
 * Skill 350771 makes each hit a weak physical hit. The attacker's mirrored Intelligence becomes
 * PhyAtk, MagicAtk is 0 and the coefficient is 0.4. OnInit zeroes SkillOverAngerRecover on the
 * template and caches the passive with SkillID 99999 in bufSkill.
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
    class Skill_350771 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill {
        /// <summary>
        /// This holds the earliest passive with SkillID 99999, or null if the unit has none.
        /// </summary>
        public GameSkill bufSkill;

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {

            if (unit != null) {
                ZaldaraUnitProperties gtp = unit.mProp;
                if (gtp != null) {
                }
            }

            if (template != null) {
                // The as-cast gives null for other Properties types, so the template is then left
                // alone.
                ZaldaraSkillProperties stp = (template.Properties as ZaldaraSkillProperties);
                if (info != null) {
                }
                if (stp != null) {
                    stp.SkillOverAngerRecover = 0;//设置为0 不走  ZaldaraSkillInstance OnCast 时减怒气的逻辑
                }
            }


            if (unit.mProp.ServerData.Skills.UnitPassive != null) {
                // Iteration follows list order and ends at the first match.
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
        public static int _SkillID = 350771;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms) {

            // IntelligenceVal feeds PhyAtk, not MagicAtk. For example, 500 Intelligence gives
            // PhyAtk 500 at coefficient 0.4.
            int IntelligenceVal = attacker.MirrorProp.getPropValue((ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType)ExtraPropList
                .PropertiesName.GPName_Intelligence);

            battleExtraParms.MagicAtk = 0;                      //法术攻击
            battleExtraParms.PhyAtk = IntelligenceVal;          //物理攻击
            battleExtraParms.DamageCoefficient = 0.4f;

            return 0;
        }




    }
}
