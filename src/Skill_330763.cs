/*
 * Gives skill 330763 a light magic hit: the attacker's hit_effect property becomes MagicAtk and
 * the damage coefficient is 0.5, with no physical attack. OnInit prepares the template once and
 * caches in bufSkill the unit's first passive skill whose SkillID is 99999. OnHitProcess is then
 * called per hit, only writes into the BattleExtraParams passed by reference, and returns 0.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_330763: UnitSkill
	{
		public static int _SkillID = 330763;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_330763()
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
                    // Recovers no rage when this skill is used. Only this template's properties
                    // change, and only when they cast to ZaldaraSkillProperties.
                    proper1.SkillOverAngerRecover = 0;
				}
			}
			if (unit.mProp.ServerData.Skills.UnitPassive != null)
			{
				foreach (var j in unit.mProp.ServerData.Skills.UnitPassive)
				{
					// A linear scan keeps the first match and breaks, so the order of UnitPassive
					// decides which entry is stored.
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
			battleExtraParms.MagicAtk = damg;
			battleExtraParms.PhyAtk = 0;
			battleExtraParms.DamageCoefficient = 0.5f;
			return 0;
		}


	}
}
