/*
 * Sets up skill 330761 so each hit deals physical damage equal to the attacker's hit_effect
 * property at a coefficient of 1.25. Initialization and hit handling are separate. OnInit adjusts
 * the SkillTemplate passed by reference and looks up the passive with ID 99999. OnHitProcess
 * changes nothing on either unit and only writes PhyAtk, MagicAtk and DamageCoefficient.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_330761: UnitSkill
	{

		public static int _SkillID = 330761;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_330761()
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
			// This is skipped when the unit has no passive list, and bufSkill then keeps its prior
			// value.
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
			battleExtraParms.MagicAtk = 0;
			battleExtraParms.PhyAtk = damg;
			battleExtraParms.DamageCoefficient = 1.25f;
			return 0;
		}

	}
}
