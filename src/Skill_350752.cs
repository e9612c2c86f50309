/*
 * Skill 350752 is a stronger physical hit. The attacker's mirrored Intelligence becomes PhyAtk,
 * MagicAtk is zeroed and the coefficient is 2.5. OnInit zeroes SkillOverAngerRecover on the
 * template and caches the passive whose SkillID is 99999.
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
    /// <summary> 雪女 普攻加强 </summary>
    class Skill_350752 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill {
        /// <summary>
        /// This is the passive with SkillID 99999 cached by OnInit, or null when none exists.
        /// </summary>
        public GameSkill bufSkill;

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {

            if (unit != null) {
                ZaldaraUnitProperties gtp = unit.mProp;
                if (gtp != null) {
                }
            }

            if (template != null) {
                // If Properties is not ZaldaraSkillProperties, stp is null and the template is not
                // changed.
                ZaldaraSkillProperties stp = (template.Properties as ZaldaraSkillProperties);
                if (info != null) {
                }
                if (stp != null) {
                    stp.SkillOverAngerRecover = 0;//设置为0 不走  ZaldaraSkillInstance OnCast 时减怒气的逻辑
                }
            }


            if (unit.mProp.ServerData.Skills.UnitPassive != null) {
                // Only the first passive with ID 99999 is kept, because the loop breaks there.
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
        public static int _SkillID = 350752;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms) {


            // PowerVal1 takes the GPName_Intelligence value. For example, 150 yields PhyAtk 150 at
            // coefficient 2.5, all returned through the ref parameter.
            int PowerVal1 = attacker.MirrorProp.getPropValue((ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType)ExtraPropList
                .PropertiesName.GPName_Intelligence);

            battleExtraParms.MagicAtk = 0;                      //法术攻击
            battleExtraParms.PhyAtk = PowerVal1;                  //物理攻击
            battleExtraParms.DamageCoefficient = 2.5f;


            return 0;
        }




    }
}
