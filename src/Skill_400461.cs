/*
 * Makes each hit of skill 400461 remove 35 percent of the target's current HP through AddHP,
 * passing the attacker's unit, and leaves battleExtraParms untouched. OnInit follows the same
 * setup: it zeroes SkillOverAngerRecover on the template's ZaldaraSkillProperties and caches the
 * unit's first passive with ID 99999.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_400461: UnitSkill
	{

		public static int _SkillID = 400461;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_400461()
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


			int cur_hp = hitter.mUnit.CurrentHP;
			// Integer division rounds down: 200 HP gives 70, and 2 HP gives 0, so a target with
			// very little HP can come through the hit unharmed.
			int r_dmg = cur_hp * 35 / 100;
			hitter.mUnit.AddHP(-(r_dmg), attacker.mUnit);

			return 0;
		}


	}
}
