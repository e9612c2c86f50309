/*
 * Defines skill 70110 as a hit that scales with skill level through a flat table. OnHitProcess
 * sets only DamageCoefficient, looking it up by the skill's level in an 8-entry table and halving
 * it. Attack fields in battleExtraParms are left as they came in. OnInit zeroes
 * SkillOverAngerRecover on the template's properties and stores the first unit passive with
 * SkillID 99999 in bufSkill.
 */
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Formula;


namespace SyteVio.CustomSkill
{
    class Skill_70110 : UnitSkill
    {
        public static int _SkillID = 70110;

        /// <summary>
        /// Left null unless the unit carries a passive with SkillID 99999.
        /// </summary>
        public GameSkill bufSkill = null;
        /// <summary>
        /// One entry per skill level, rising by 0.01 from 0.36 at level 1 to 0.43 at level 8.
        /// </summary>
        private float[] Coefficient = new float[8] {0.36f, 0.37f , 0.38f , 0.39f, 0.40f, 0.41f,0.42f,0.43f };

        public Skill_70110()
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
            // The scan keeps the first SkillID 99999 and stops there.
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
            // Levels map to table indexes 0 to 7. Level 1 gives 0.36 * 0.5 = 0.18, and level 8
            // gives 0.43 * 0.5 = 0.215.
            battleExtraParms.DamageCoefficient = (Coefficient[gs.SkillLevel - 1] * 0.5f);
            return 0;
        }

    }
}
