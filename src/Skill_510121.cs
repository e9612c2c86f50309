/*
 * Implements skill 510121, which subtracts the attacker's hit_effect property directly from the
 * target's HP rather than through the damage parameters. OnInit first zeroes the template's
 * SkillOverAngerRecover and caches the unit's first passive skill with ID 99999 in bufSkill.
 * OnHitProcess then sets DamageCoefficient to 0 and applies the damage itself through AddHP,
 * passing the attacker's unit.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_510121 : UnitSkill
    {
		
        public static int _SkillID = 510121;
        public ZaldaraCommon.Plugins.GameSkill bufSkill;

        public Skill_510121()
        {
        }

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties proper = unit.mProp;
                if (proper != null)
                {
                }
            }
            if (template != null)
            {
                var proper1 = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {

                }
                if (proper1 != null)
                {
                    proper1.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var j in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (j.SkillID == 99999)
                    {
                        bufSkill = j;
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

            // A negative hit_effect is negated below into a positive AddHP amount.
            int damg = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.hit_effect);
            // With the coefficient at 0, the only HP change this method makes is the AddHP call; a
            // hit_effect of 800, for example, is applied as AddHP(-800).
            battleExtraParms.DamageCoefficient = 0f;
            hitter.mUnit.AddHP(-damg,attacker.mUnit);
            return 0;
        }


    }
}
