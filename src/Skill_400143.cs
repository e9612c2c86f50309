/*
 * Makes skill 400143 finish its target outright. OnInit sets the template's SkillOverAngerRecover
 * to zero and stores the first passive with ID 99999 in bufSkill. OnHitProcess sets no damage
 * values and instead calls kill on the hitter's unit, passing the attacker's unit.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_400143: UnitSkill
	{

		public static int _SkillID = 400143;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_400143()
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
       
            // battleExtraParms is not modified here, so whatever the caller put there stays as it
            // is.
            hitter.mUnit.kill(attacker.mUnit, true,null);

            return 0;
		}


	}
}
