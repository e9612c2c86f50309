/*
 * Defines skill 350911. OnInit sets the template's SkillOverAngerRecover to 0 and stores the
 * unit's passive skill with ID 99999. On each hit, the attacker's SkillOrBufEffectMagicAtk value
 * is used as magic attack with coefficient 1.2. Hits from one specific spell template get a lower
 * coefficient.
 */
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.CoreAlgorithm;

namespace SyteVio.CustomSkill
{
    class Skill_350911 : UnitSkill
    {
        public static int _SkillID = 350911;

        /// <summary>
        /// Set by OnInit to the first UnitPassive entry whose SkillID is 99999. It stays null when
        /// the list is null or has no such entry.
        /// </summary>
        public GameSkill bufSkill = null;
        public Skill_350911()
        {
            
        }

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (null != template)
            {
                // Only ZaldaraSkillProperties carry the recovery setting.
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
            var anger = (attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.SkillOrBufEffectMagicAtk));
            battleExtraParms.MagicAtk = anger;
            battleExtraParms.PhyAtk = 0;
            // This is the default coefficient, and it is written before the spell check so that
            // the check only has to handle the exception.
            battleExtraParms.DamageCoefficient = 1.2f;

            // The coefficient drops from 1.2 to 0.5 only when three things hold: the source
            // carries a spell, that spell's TemplateID is 3509112, and gs is non-null. A hit with
            // no spell, with another spell, or with a null gs keeps 1.2.
            if (null != source.FromSpell)
            {
                SpellTemplate spellTem = source.FromSpell;
                if (spellTem.TemplateID == 3509112)
                {
                    if (null != gs)
                    {
                        battleExtraParms.DamageCoefficient = 0.5f;
                    }
                }
            }


            // The coefficient may differ by spell, but MagicAtk and PhyAtk are set the same way on
            // every path.
            return 0;
        }
    }
}
