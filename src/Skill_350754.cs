/*
 * Skill 350754 deals physical damage at coefficient 7.25. The attacker's mirrored Intelligence is
 * written to PhyAtk and MagicAtk is set to 0. OnInit zeroes the template's SkillOverAngerRecover
 * and caches the unit's passive with SkillID 99999.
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
    ///   7.25 暴雪
    /// <summary> 雪女 </summary>
    class Skill_350754 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill {
        /// <summary>
        /// This remains null unless OnInit finds a passive whose SkillID is 99999.
        /// </summary>
        public GameSkill bufSkill;

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {

            if (unit != null) {
                ZaldaraUnitProperties gtp = unit.mProp;
                if (gtp != null) {
                }
            }

            if (template != null) {
                // The as-cast makes stp null for other Properties types, and in that case no
                // assignment happens.
                ZaldaraSkillProperties stp = (template.Properties as ZaldaraSkillProperties);
                if (info != null) {
                }
                if (stp != null) {
                    stp.SkillOverAngerRecover = 0;//设置为0 不走  ZaldaraSkillInstance OnCast 时减怒气的逻辑
                }
            }


            if (unit.mProp.ServerData.Skills.UnitPassive != null) {
                // The scan stops on the first SkillID 99999 entry, so later duplicates are
                // ignored.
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
        public static int _SkillID = 350754;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms) {


            // PowerVal holds the GPName_Intelligence value. For example, 60 gives PhyAtk 60 with
            // coefficient 7.25.
            int PowerVal = attacker.MirrorProp.getPropValue((ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType)ExtraPropList
                .PropertiesName.GPName_Intelligence);

            battleExtraParms.MagicAtk = 0;                      //法术攻击
            battleExtraParms.PhyAtk = PowerVal;                  //物理攻击
            battleExtraParms.DamageCoefficient = 7.25f;


            return 0;
        }




    }
}
