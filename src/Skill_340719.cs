/*
 * Same pattern as the other fixed-damage skills, at 200 HP per hit. OnInit clears
 * SkillOverAngerRecover on ZaldaraSkillProperties and looks through the unit's UnitPassive list
 * for the first entry with SkillID 99999, storing it in bufSkill. OnHitProcess sets
 * DamageCoefficient to 0 and subtracts 200 HP from the target via AddHP.
 */
using CommonAI.Utility.Event;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using CommonAI.Zone.Instance.Wipe;
using static ZaldaraCommon.Plugins.ExtraPropList;

namespace SyteVio.CustomSkill
{
    class Skill_340719 : UnitSkill
    {
        public static int _SkillID = 340719;
        public GameSkill bufSkill;
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var u = unit.mProp;
                if (u != null)
                {
                }
            }
            if (template != null)
            {
                // A failed cast yields null, and the null check skips the recover reset.
                var t = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (t != null)
                {
                    t.SkillOverAngerRecover = 0;
                }
            }
            // With no matching entry bufSkill stays null; with several, the first one wins because
            // of the break.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var data in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (data.SkillID == 99999)
                    {
                        bufSkill = data;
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
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, CommonAI.Zone.Formula.AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // A coefficient of 0 cancels the scaled portion of the hit.
            battleExtraParms.DamageCoefficient = 0.00f;
            // The loss is always 200 HP, e.g. a target at 250 HP ends at 50; the attacker's unit
            // is passed as the source.
            hitter.mUnit.AddHP(-200, attacker.mUnit);
            return 0;
        }
    }
}
