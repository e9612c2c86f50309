/*
 * Defines skill 351013. OnInit sets the template's SkillOverAngerRecover to 0 and stores the
 * unit's passive skill with ID 99999. On each hit, the attacker's SkillOrBufEffectMagicAtk value
 * is used as magic attack, with a damage coefficient of 7.
 */
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.CoreAlgorithm;

namespace SyteVio.CustomSkill
{
    class Skill_351013 : UnitSkill
    {
        public static int _SkillID = 351013;

        /// <summary>
        /// Set by OnInit to the first UnitPassive entry whose SkillID is 99999. It stays null when
        /// the list is null or has no such entry.
        /// </summary>
        public GameSkill bufSkill = null;
        public Skill_351013()
        {
            
        }

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (null != template)
            {
                // Only ZaldaraSkillProperties carry the recovery setting, so a template with other
                // properties is left as it is.
                ZaldaraSkillProperties skillTem = template.Properties as ZaldaraSkillProperties;

                if (null != skillTem)
                {
                    skillTem.SkillOverAngerRecover = 0;
                }
            }

            // Only UnitPassive is null-checked here. The unit, mProp, ServerData and Skills are
            // dereferenced directly, so they must already be set.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var a in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (a.SkillID == 99999)
                    {
                        bufSkill = a;
                        // The loop stops at the first match, so a later entry with the same ID is
                        // never stored.
                        break;
                    }
                }
            }


        }

        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // The property is read again from MirrorProp on every hit, and both damage fields are
            // overwritten each time: MagicAtk gets the value and PhyAtk becomes 0.
            var anger = (attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.SkillOrBufEffectMagicAtk));
            battleExtraParms.MagicAtk = anger;
            battleExtraParms.PhyAtk = 0;
            battleExtraParms.DamageCoefficient = 7f;
            return 0;
        }
    }
}
