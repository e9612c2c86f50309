/*
 * Defines skill 330755, a purely physical hit scaled by 1.2. OnInit clears the rage recovered on
 * use and stores the unit's first passive skill with ID 99999 in bufSkill, leaving it unchanged
 * when the passive list is null or has no match. Each hit then takes the attacker's hit_effect
 * property as PhyAtk, zeroes MagicAtk, sets the coefficient and returns 0.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_330755: UnitSkill
	{

		public static int _SkillID = 330755;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_330755()
		{
		}

		protected override void OnInit(GameSkill info,ZaldaraVirtual unit, ref SkillTemplate template)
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
				if(info != null)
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

			int damg = 1;
			// This reads the attacker's MirrorProp, not the target's, so the hitter's own
			// properties play no part in this skill's damage values.
			damg = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.hit_effect);
			battleExtraParms.MagicAtk = 0;
			battleExtraParms.PhyAtk = damg;
			battleExtraParms.DamageCoefficient = 1.2f;
			return 0;
		}


	}
}
