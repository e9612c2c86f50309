/*
 * Sets up a unit skill whose hits carry the caster's magic attack as physical attack, with a
 * damage coefficient of 1.75. OnInit runs first. It clears the template's anger recovery and
 * caches a passive from the unit's server data in bufSkill. OnHitProcess then overwrites the
 * battle parameters on every hit and ignores the target and source.
 */
namespace SyteVio.CustomSkill
{
    using CommonAI.Zone;
    using CommonAI.Zone.Common;
    using CommonAI.Zone.Formula;
    using ZaldaraCommon.Plugins;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

    internal class Skill_350891 : UnitSkill
    {
        public GameSkill bufSkill;

        /// <summary>
        /// Zeroes anger recovery when the template has ZaldaraSkillProperties, and stores the first
        /// passive with ID 99999, if any.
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
            // Only the passive list is null-checked; unit, mProp and ServerData are dereferenced
            // directly, so they must exist.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skill in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skill.SkillID == 99999)
                    {
                        this.bufSkill = skill;
                        // The break keeps the first match, so a later entry with the same ID never
                        // replaces it.
                        break;
                    }
                }
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int magicAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.MagicAtk);
            battleExtraParms.MagicAtk = 0;
            // The magic value moves into the physical slot and the magic slot is cleared: MagicAtk
            // 300 gives PhyAtk 300 and MagicAtk 0.
            battleExtraParms.PhyAtk = magicAtk;
            battleExtraParms.DamageCoefficient = 1.75f;
            return 0;
        }

        public override int SkillID =>_SkillID;

    /// <summary>
    /// SkillID reads this public static field on each call, so changing it changes the ID of every
    /// instance.
    /// </summary>
    public static int _SkillID = 350891;
    }
}
