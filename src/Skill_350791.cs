/*
 * Skill 350791 applies buff 62122 to the target on every hit, with the attacker's unit as source.
 * It lowers the coefficient to 0.25 for hits from spell template 3507912. It never sets MagicAtk
 * or PhyAtk, so those keep whatever the caller supplied. OnInit zeroes the template's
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
    /// <summary> 木 无意之间 </summary>
    class Skill_350791 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill {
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
                // For other Properties types the as-cast gives null, and the template is not
                // changed.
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
        public static int _SkillID = 350791;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms) {
            // The buff is added before the spell is examined, so hits from any spell, or from no
            // spell, apply it.
            hitter.mUnit.addBuff(62122, attacker.mUnit);

            if (source.FromSpell != null) {
                SpellTemplate spell = source.FromSpell;
                if (spell.TemplateID == 3507912) {//每隔0.5秒对落点周围5单位造成25%的伤害和100点真实伤害
                    // gs must also be non-null. Otherwise the incoming DamageCoefficient is left
                    // as it was.
                    if (gs != null) {

                        battleExtraParms.DamageCoefficient = 0.25f;
                    }
                }

            }

            return 0;
        }




    }
}
