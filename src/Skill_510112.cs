/*
 * Implements skill 510112, a hit at half damage coefficient that also costs the attacker its life.
 * OnHitProcess calls kill on the attacker's own unit and then subtracts a flat 5700 straight from
 * the hitter's CurrentHP. Beforehand, OnInit zeroes the template's SkillOverAngerRecover and
 * caches the first passive with ID 99999.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_510112: UnitSkill
	{

		public static int _SkillID = 510112;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_510112()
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
			battleExtraParms.DamageCoefficient = 0.5f;

			attacker.mUnit.kill(attacker.mUnit, true, null);
			// This writes CurrentHP directly rather than going through AddHP as other skills here
			// do, so no attacker unit is passed with this HP loss.
			hitter.mUnit.CurrentHP -= 5700;

			return 0;
		}


	}
}
