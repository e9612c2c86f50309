/*
 * Skill 350801 is a self-destruct hit. It sets physical damage from the attacker's mirrored
 * Intelligence at coefficient 4, kills the attacker's own unit, then adds buff 62122 to the target
 * with the attacker's unit as source. The parameters are written before the kill, so they are
 * already in battleExtraParms when the attacker dies. OnInit zeroes the template's
 * SkillOverAngerRecover and caches the passive with SkillID 99999.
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
    /// <summary> 爆炸 自爆 </summary>
    class Skill_350801 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill {
        /// <summary>
        /// This is the first passive with SkillID 99999, and stays null if there is none.
        /// </summary>
        public GameSkill bufSkill;

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {

            if (unit != null) {
                ZaldaraUnitProperties gtp = unit.mProp;
                if (gtp != null) {
                }
            }

            if (template != null) {
                // This is null for other Properties types, which skips the SkillOverAngerRecover
                // change.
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
        public static int _SkillID = 350801;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms) {

            // IntelligenceVal goes to PhyAtk. For example, 90 gives PhyAtk 90 at coefficient 4.
            int IntelligenceVal = attacker.MirrorProp.getPropValue((ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType)ExtraPropList
                .PropertiesName.GPName_Intelligence);

            battleExtraParms.MagicAtk = 0;                      //法术攻击
            battleExtraParms.PhyAtk = IntelligenceVal;          //物理攻击
            battleExtraParms.DamageCoefficient = 4f;


            //首先自己死亡  与主人断开
            attacker.mUnit.kill(attacker.mUnit, true);
            // This runs after the kill, so the buff names the attacker's unit as source even
            // though that unit has just been killed.
            hitter.mUnit.addBuff(62122, attacker.mUnit);


            return 0;
        }




    }
}
