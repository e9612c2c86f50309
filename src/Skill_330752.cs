/*
 * Implements skill 330752, whose hits deal physical damage taken from the attacker's hit_effect
 * property with a damage coefficient of 0.3. OnInit prepares the template and caches in bufSkill
 * the first passive with ID 99999 from the unit's server data. OnHitProcess reads the attacker's
 * mirrored properties on each hit and writes the results into the BattleExtraParams it receives by
 * reference.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_330752: UnitSkill
	{

		public static int _SkillID = 330752;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_330752()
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
                    // Recovers no rage on use. This is skipped when the properties are not
                    // ZaldaraSkillProperties.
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
			// The initial 1 is overwritten here, so PhyAtk is exactly the attacker's hit_effect
			// value, and MagicAtk is set to 0 so none of it counts as magic.
			damg = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.hit_effect);
			battleExtraParms.MagicAtk = 0;
			battleExtraParms.PhyAtk = damg;
			battleExtraParms.DamageCoefficient = 0.3f;
			return 0;
		}


	}
}
