/*
 * Handles a unit skill whose hits move the caster's magic attack into physical attack at
 * coefficient 19.5, then branch on the target. Targets with template ID 25092 or 25094 are killed
 * outright when a source is present. Template 25090 and any unit in the attacker's force take a
 * coefficient of 0. Other forces take the full coefficient, and the spell unit that delivered the
 * hit is removed. OnInit runs beforehand, zeroing anger recovery and caching a passive.
 */
namespace SyteVio.CustomSkill
{
    using CommonAI.Zone;
    using CommonAI.Zone.Common;
    using CommonAI.Zone.Formula;
    using ZaldaraCommon.Plugins;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

    internal class Skill_350892 : UnitSkill
    {
        /// <summary>
        /// OnInit fills this with the first passive whose SkillID is 99999; it stays null
        /// otherwise.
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
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skill in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skill.SkillID == 99999)
                    {
                        this.bufSkill = skill;
                        break;
                    }
                }
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int magicAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.MagicAtk);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = magicAtk;
            battleExtraParms.DamageCoefficient = 19.5f;
            // The attacker's force is read once so every comparison below uses the same value.
            int force = attacker.mUnit.Force;
            if ((hitter.mUnit.Info.TemplateID == 25092) || (hitter.mUnit.Info.TemplateID == 25094))
            {
                if (source != null)
                {
                    // The spell unit is removed before the kill. Both steps need a non-null
                    // source, so without one these templates fall through to the force checks
                    // below.
                    hitter.mUnit.Parent.RemoveObject(source.FromSpellUnit);
                    hitter.mUnit.kill(attacker.mUnit, true, null);
                    return 0;
                }
            }
            if (hitter.mUnit.Info.TemplateID == 25090)
            {
                if (source != null)
                {
                    // Only the coefficient is zeroed; PhyAtk still holds the copied magic attack.
                    battleExtraParms.DamageCoefficient = 0f;
                    return 0;
                }
            }
            // When attacker and hitter are both in force 2, for example, the coefficient becomes 0
            // and no spell unit is removed.
            if (hitter.mUnit.Force == force)
            {
                battleExtraParms.DamageCoefficient = 0f;
                return 0;
            }
            if (hitter.mUnit.Force != force)
            {
                // This resets the 19.5 set at the top. The spell unit is removed only when a
                // source is present.
                battleExtraParms.DamageCoefficient = 19.5f;
                if (source != null)
                {
                    hitter.mUnit.Parent.RemoveObject(source.FromSpellUnit);
                }
                return 0;
            }
            return 0;
        }

        public override int SkillID =>_SkillID;
        public static int _SkillID = 350892;
    }
}
