/*
 * Defines skill 510114, whose only hit-time effect is a damage coefficient of 0.65, with PhyAtk
 * and MagicAtk left as the caller set them. OnInit prepares the template by zeroing
 * SkillOverAngerRecover when its properties are ZaldaraSkillProperties. It also stores in bufSkill
 * the first passive skill with ID 99999 from the unit's server data, keeping the earliest match.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_510114: UnitSkill
	{
		public static int _SkillID = 510114;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_510114()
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

			battleExtraParms.DamageCoefficient = 0.650f;

			return 0;
		}


	}
}
