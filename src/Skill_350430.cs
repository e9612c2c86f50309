/*
 * Makes a hit purely physical, scaled from one attacker property. OnInit zeroes
 * SkillOverAngerRecover on the template's properties and caches the first passive with SkillID
 * 99999 in bufSkill. OnHitProcess reads property 6 from the attacker's MirrorProp into PhyAtk,
 * clears MagicAtk and sets the coefficient to 1.35, leaving the rest to whatever consumes
 * battleExtraParms.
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
    class Skill_350430 : UnitSkill
    {
        public static int _SkillID = 350430;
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
                var t = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (t != null)
                {
                    t.SkillOverAngerRecover = 0;
                }
            }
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
            // Read fresh on every hit rather than cached, so the attacker's current value is used
            // each time.
            int ATK = attacker.MirrorProp.getPropValue((ExtraPropType)6);
            // Clearing MagicAtk leaves PhyAtk as the only attack input, e.g. a value of 800 goes
            // in as PhyAtk 800 and MagicAtk 0.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = ATK;
            // Fixed multiplier; gs is not consulted, so it does not vary with the skill passed in.
            battleExtraParms.DamageCoefficient = 1.35f;
            return 0;
        }
    }
}
