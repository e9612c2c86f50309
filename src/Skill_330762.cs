/*
 * Makes skill 330762 a magic attack: each hit uses the attacker's hit_effect property as MagicAtk,
 * clears PhyAtk and applies a damage coefficient of 4.25. OnInit must run first to set up the
 * template, zeroing its SkillOverAngerRecover, and to keep the unit's first passive with ID 99999
 * in bufSkill.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_330762: UnitSkill
	{
		public static int _SkillID = 330762;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_330762()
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
			damg = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.hit_effect);
			// Unlike the physical skills above, the property value goes to MagicAtk, and PhyAtk is
			// zeroed so the hit has no physical part.
			battleExtraParms.MagicAtk = damg;
			battleExtraParms.PhyAtk = 0;
			battleExtraParms.DamageCoefficient = 4.25f;
			return 0;
		}


	}
}
