/*
 * Defines skill 210041 as a physical hit that also feeds mana and threat. OnInit runs with the
 * unit and its skill template. It zeroes SkillOverAngerRecover on the template's properties and
 * keeps, in bufSkill, the first of the unit's passives whose SkillID is 99999. OnHitProcess then
 * fills the by-reference battle parameters. It takes physical attack from the attacker's mirrored
 * properties, clears magic attack and sets the coefficient to 0.6. It also gives the attacker's
 * unit 1 MP and reports the hit to the target's hate system.
 */
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Formula;


namespace SyteVio.CustomSkill
{
    class Skill_210041 : UnitSkill
    {
        public static int _SkillID = 210041;


        /// <summary>
        /// Stays null unless OnInit finds a passive with SkillID 99999 on the unit.
        /// </summary>
        public GameSkill bufSkill = null;
        public Skill_210041()
        {
        }

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties prop = unit.mProp;
                if (prop != null)
                {
                }
            }

            if (template != null)
            {
                // The cast gives null when the template holds another property type, and that
                // skips the write below.
                ZaldaraSkillProperties properties = template.Properties as ZaldaraSkillProperties;

                if (info != null)
                {

                }
                if (properties != null)
                {

                    properties.SkillOverAngerRecover = 0;
                }
            }

            // Passives are checked in list order and the loop breaks on the first match, so a
            // later entry with the same SkillID is ignored.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skill in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skill.SkillID == 99999)
                    {
                        bufSkill = skill;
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
            // Magic attack is zeroed so that only the mirrored physical attack value goes into
            // this hit.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.PhyAtk);

            battleExtraParms.DamageCoefficient = 0.6f;
            attacker.mUnit.CurrentMP += (1);
            // Passes the attacker's unit, the attack source and the fixed value 5000 to the
            // target's hate system on every hit.
            hitter.GetHateSystem().OnHitted(attacker.mUnit, source, 5000);
            return 0;
        }


    }
}
