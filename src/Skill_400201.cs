/*
 * Runs skill 400201, whose hits keep a damage coefficient of 1. Each hit also reports the hitter's
 * unit, the attack source and the value 900000 to the attacker's hate system through OnHitted.
 * OnInit prepares the template beforehand, zeroing SkillOverAngerRecover and keeping the unit's
 * first passive with ID 99999 in bufSkill.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_400201: UnitSkill
	{

		public static int _SkillID = 400201;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_400201()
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
			battleExtraParms.DamageCoefficient = 1f;
			// PhyAtk and MagicAtk are not set, so only the coefficient and this hate call come
			// from this skill.
			attacker.GetHateSystem().OnHitted(hitter.mUnit, source, 900000);
			return 0;
		}


	}
}
