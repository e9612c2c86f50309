/*
 * Defines a skill whose every hit moves the caster's magic attack into the physical attack slot,
 * with a damage coefficient of 1.5. OnInit runs before any hit. It clears anger recovery on the
 * template when the template holds ZaldaraSkillProperties, and keeps the first passive with ID
 * 99999 in bufSkill.
 */
namespace SyteVio.CustomSkill
{
    using CommonAI.Zone;
    using CommonAI.Zone.Common;
    using CommonAI.Zone.Formula;
    using CommonAI.Zone.Instance;
    using ZaldaraCommon.Plugins;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

    internal class Skill_350896 : UnitSkill
    {
        /// <summary>
        /// OnInit sets this; it stays null when no passive with ID 99999 is found.
        /// </summary>
        public GameSkill bufSkill;

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (template != null)
            {
                ZaldaraSkillProperties properties = template.Properties as ZaldaraSkillProperties;
                if (properties != null)
                {
                    properties.SkillOverAngerRecover = 0;
                }
            }
            // Only the passive list is null-checked; a null list just leaves bufSkill unset.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skill in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skill.SkillID == 99999)
                    {
                        this.bufSkill = skill;
                        // Breaking here keeps the first match among any duplicates.
                        break;
                    }
                }
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int magicAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.MagicAtk);
            battleExtraParms.MagicAtk = 0;
            // MagicAtk 250 becomes PhyAtk 250 with MagicAtk 0; source and target play no part.
            battleExtraParms.PhyAtk = magicAtk;
            battleExtraParms.DamageCoefficient = 1.5f;
            return 0;
        }

        public override int SkillID =>_SkillID;

        public static int _SkillID = 350896;
    }
}
