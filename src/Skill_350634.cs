/*
 * Skill 350634 handles hits as magic damage at coefficient 1.4. It takes MagicAtk from the
 * attacker's mirrored Intelligence and zeroes PhyAtk. Its OnInit zeroes the template's
 * SkillOverAngerRecover and remembers the unit's passive skill with ID 99999.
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
    /// <summary> 甲鸡兔清1.4X </summary>
    class Skill_350634 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill {
        /// <summary>
        /// This is the passive cached by OnInit. It is null unless the unit's passive list contains
        /// SkillID 99999.
        /// </summary>
        public GameSkill bufSkill;

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {

            if (unit != null) {
                ZaldaraUnitProperties gtp = unit.mProp;
                if (gtp != null) {
                }
            }

            if (template != null) {
                // Because of the as-cast, a template whose Properties has another type passes
                // through untouched.
                ZaldaraSkillProperties stp = (template.Properties as ZaldaraSkillProperties);
                if (info != null) {
                }
                if (stp != null) {
                    stp.SkillOverAngerRecover = 0;//设置为0 不走  ZaldaraSkillInstance OnCast 时减怒气的逻辑
                }
            }


            if (unit.mProp.ServerData.Skills.UnitPassive != null) {
                foreach (GameSkill tGameSkill in unit.mProp.ServerData.Skills.UnitPassive) {
                    // With several 99999 entries, only the first in list order is stored.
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
        public static int _SkillID = 350634;

        /// <summary>
        /// Results go back through the ref parameter and the method returns 0. For example,
        /// Intelligence 120 gives MagicAtk 120 with coefficient 1.4.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms) {


            int IntelligenceVal1 = attacker.MirrorProp.getPropValue((ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType)ExtraPropList
                .PropertiesName.GPName_Intelligence);

            battleExtraParms.MagicAtk = IntelligenceVal1;                      //法术攻击
            battleExtraParms.PhyAtk = 0;  //物理攻击
            battleExtraParms.DamageCoefficient = 1.4f;


            return 0;
        }




    }
}
