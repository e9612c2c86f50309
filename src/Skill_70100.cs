/*
 * Defines skill 70100 as a hit that scales with skill level. OnHitProcess sets only
 * DamageCoefficient, taking it from an 8-entry table by the skill's level and halving it. Attack
 * values in battleExtraParms stay as the caller gave them. OnInit zeroes SkillOverAngerRecover on
 * the template's properties when they are ZaldaraSkillProperties. It also keeps the first unit
 * passive with SkillID 99999 in bufSkill.
 */
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Formula;


namespace SyteVio.CustomSkill
{
    class Skill_70100 : UnitSkill
    {
        public static int _SkillID = 70100;

        /// <summary>
        /// Null unless OnInit finds a passive with SkillID 99999.
        /// </summary>
        public GameSkill bufSkill = null;
        /// <summary>
        /// One entry per skill level, rising by 0.15 from 0.50 at level 1 to 1.55 at level 8.
        /// </summary>
        private float[] Coefficient = new float[8] {0.50f, 0.65f , 0.80f , 0.95f , 1.10f, 1.25f,1.40f,1.55f };

        public Skill_70100()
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
            // Breaks on the first SkillID 99999, so any later duplicate is ignored.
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
            // gs.SkillLevel is treated as 1-based. Level 1 gives 0.50 * 0.5 = 0.25, and level 8
            // gives 1.55 * 0.5 = 0.775.
            battleExtraParms.DamageCoefficient = (Coefficient[gs.SkillLevel - 1] * 0.5f);
            return 0;
        }

    }
}
