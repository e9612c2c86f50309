/*
 * Defines a skill whose hits deal physical damage from the caster's magic attack at a coefficient
 * of 1. OnInit runs first, zeroing the template's anger recovery and caching a passive in
 * bufSkill. OnHitProcess then replaces the attack values on each hit without looking at the
 * target, the source or the skill level.
 */
namespace SyteVio.CustomSkill
{
    using CommonAI.Zone;
    using CommonAI.Zone.Common;
    using CommonAI.Zone.Formula;
    using ZaldaraCommon.Plugins;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
    internal class Skill_3701011 : UnitSkill
    {
        public GameSkill bufSkill;

        /// <summary>
        /// Zeroes anger recovery when the template has ZaldaraSkillProperties. bufSkill is set to
        /// the first passive with ID 99999, or stays null.
        /// </summary>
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
            // Only the passive list is null-checked; unit, mProp and ServerData are used directly
            // and must be present.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skill in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skill.SkillID == 99999)
                    {
                        this.bufSkill = skill;
                        // The first match is kept, so later entries with the same ID are skipped.
                        break;
                    }
                }
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int magicAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.MagicAtk);
            battleExtraParms.MagicAtk = 0;
            // With MagicAtk 180, PhyAtk becomes 180 and MagicAtk 0; the coefficient passed is 1.
            battleExtraParms.PhyAtk = magicAtk;
            battleExtraParms.DamageCoefficient = 1f;
            return 0;
        }

        public override int SkillID =>_SkillID;

    public static int _SkillID = 3701011;
    }
}
