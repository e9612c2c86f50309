/*
 * Defines skill 400211, whose hits set the damage coefficient to zero and pass the hitter's unit,
 * the attack source and 90000 to OnHitted on the attacker's hate system. As in the related skills,
 * OnInit zeroes the template's SkillOverAngerRecover and caches the first passive skill with ID
 * 99999 in bufSkill.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_400211: UnitSkill
	{

		public static int _SkillID = 400211;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_400211()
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
			battleExtraParms.DamageCoefficient = 0f;
			// This is the same call as in skill 400201 but with a tenth of its value, 90000
			// against 900000.
			attacker.GetHateSystem().OnHitted(hitter.mUnit, source, 90000);
			return 0;
		}


	}
}
