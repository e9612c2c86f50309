/*
 * Defines skill 350445 as a hit that adds threat and sets no damage values. OnInit zeroes
 * SkillOverAngerRecover on the template's properties when they are ZaldaraSkillProperties. It also
 * keeps the first unit passive with SkillID 99999 in bufSkill. OnHitProcess leaves
 * battleExtraParms untouched, so attack and coefficient fields keep whatever the caller put in
 * them. It reports the hit to the target's hate system with a fixed value of 1000000.
 */
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Formula;


namespace SyteVio.CustomSkill
{
    class Skill_350445 : UnitSkill
    {
        public static int _SkillID = 350445;

        /// <summary>
        /// Stays null unless the unit has a passive with SkillID 99999.
        /// </summary>
        public GameSkill bufSkill = null;

        public Skill_350445()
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
                ZaldaraSkillProperties properties = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {

                }
                if (properties != null)
                {

                    properties.SkillOverAngerRecover = 0;

                }

            }
            // The loop breaks on the first match, so only one passive is stored.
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

            // HitterMaxHP is a fixed 1000000 and is not read from the target. It is passed
            // unchanged as the last argument below.
            int HitterMaxHP = 1000000;

            // Called on every hit with the attacker's unit and the attack source.
            hitter.GetHateSystem().OnHitted(attacker.mUnit, source, HitterMaxHP);
            return 0;
        }

    }
}
