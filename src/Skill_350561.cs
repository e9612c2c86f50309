/*
 * Kills the target when the skill hits, crediting the attacker. OnInit zeroes
 * SkillOverAngerRecover on ZaldaraSkillProperties and keeps the first UnitPassive entry with
 * SkillID 99999 in bufSkill. OnHitProcess sets the damage coefficient to 0 and calls kill on the
 * hitter's unit.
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
    class Skill_350561 : UnitSkill
    {
        public static int _SkillID = 350561;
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
                // A null cast result skips the reset of SkillOverAngerRecover.
                var t = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (t != null)
                {
                    t.SkillOverAngerRecover = 0;
                }
            }
            // Only the first passive with that ID is stored, because of the break.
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
            // Zero coefficient, so no scaled damage is added alongside the kill.
            battleExtraParms.DamageCoefficient = 0.00f;
            // The attacker's unit is passed as the first argument and true as the second.
            hitter.mUnit.kill(attacker.mUnit,true);
            return 0;
        }
    }
}
