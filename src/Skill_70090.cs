/*
 * Skill 70090 sets each hit's damage coefficient from its own skill level: half the value in an
 * eight-entry table. OnInit sets the template's over-anger recovery to zero and keeps the owner's
 * first passive with SkillID 99999 in bufSkill.
 */
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.Instance;
using static ZaldaraCommon.Plugins.ExtraPropList;

namespace SyteVio.CustomSkill
{
    class Skill_70090 : UnitSkill
    {
        public static int _SkillID = 70090;
        public GameSkill bufSkill = null;

        /// <summary>
        /// Eight levels that rise by 0.15 from 0.5 to 1.55; the index is SkillLevel - 1.
        /// </summary>
        private float[] Coefficient = new float[] { 0.5f, 0.65f, 0.8f, 0.95f, 1.10f, 1.25f, 1.4f, 1.55f};
        public Skill_70090()
            : base()
        {

        }
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties prop = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties prop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (prop != null)
                {
                    prop.SkillOverAngerRecover = 0;
                }
            }
            // If the passive list is null or has no entry with ID 99999, bufSkill stays null.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
                foreach (var t in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (t.SkillID == 99999)
                    {
                        bufSkill = t;

                        break;
                    }
                }
        }
        public override int SkillID
        {
            get { return _SkillID; }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, CommonAI.Zone.Formula.AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {

            // SkillLevel is used as it is, so it must be 1 to 8. For example, level 7 gives 1.4 *
            // 0.5 = 0.7 and level 3 gives 0.4.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 0.5f;
            return 0;
        }
    }
}
