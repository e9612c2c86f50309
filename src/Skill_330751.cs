/*
 * Turns each hit of skill 330751 into purely physical damage based on the attacker's hit_effect
 * property, with a damage coefficient of 0.8. OnInit runs before any hit: it sets the template's
 * SkillOverAngerRecover to zero and keeps the first passive skill with ID 99999 in bufSkill.
 * OnHitProcess then writes the attack values into the BattleExtraParams passed by reference and
 * returns 0.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_330751: UnitSkill
	{

		public static int _SkillID = 330751;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_330751()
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
					// The loop breaks on the first match, so later passives with the same ID are
					// ignored.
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
			damg = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.hit_effect);
			battleExtraParms.MagicAtk = 0;
			battleExtraParms.PhyAtk = damg;
			battleExtraParms.DamageCoefficient = 0.8f;
			return 0;
		}


	}
}
