/*
 * Sets up a unit skill in two steps that share no state. Init sets the template's over-anger
 * recovery to zero and caches the unit's first passive skill whose SkillID is 99999. On each hit,
 * the damage coefficient is set to half of the table entry for the skill's level.
 */
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using CommonAI.Zone;
using ZaldaraCommon.Plugins.ZaldaraLog;
using CommonAI.Zone.Formula;


namespace SyteVio.CustomSkill
{
    class Skill_70150 : UnitSkill
    {
        public GameSkill bufSkill = null;
        public static int _SkillID = 70150;
        /// <summary>
        /// Multipliers for skill levels 1 to 8, read at index SkillLevel minus one.
        /// </summary>
        float[] Coefficient = new float[] { 0.50f, 0.65f, 0.80f, 0.95f, 1.10f, 1.25f, 1.40f, 1.55f };
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {

            if ((unit != null) && (unit.mProp != null))
            {
            }

            if (template != null)
            {
                // The as-cast gives null when Properties is another type, and then the reset below
                // is skipped.
                ZaldaraSkillProperties tpp = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }

                if (tpp != null)
                {
                    tpp.SkillOverAngerRecover = 0;
                }
            }

            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Only the first match is kept, and bufSkill stays null if no passive has that ID.
                foreach (var item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (item.SkillID == 99999)
                    {
                        this.bufSkill = item;
                        break;
                    }
                }

            }


        }
        public override int SkillID
        {
            get { return Skill_70150._SkillID; }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // Level 3 gives 0.80 * 0.5 = 0.40. Any level outside 1 to 8 throws
            // IndexOutOfRangeException.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 0.5f;
            return 0;
        }
    }
}
