/*
 * Scales skill 510120's damage by the attacker's att_spd property against the target's
 * att_spd_res. At 4000 or below, the multiplier stays 2.0 and the final coefficient is 1.0. OnInit
 * does the usual template and passive setup.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_510120: UnitSkill
	{
		public static int _SkillID = 510120;
		public ZaldaraCommon.Plugins.GameSkill bufSkill;

		public Skill_510120()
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
			float atk_spd_1 = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.att_spd);
			float atk_spd_2 = hitter.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.att_spd_res);
			float coeffi = 2.0f;
			if(atk_spd_1 > 4000)
            {
				float left = atk_spd_1 / 1000f;
				float right = (atk_spd_1 - atk_spd_2) / (atk_spd_1 + 1f);
				int rr = (int)(right * 10 + 1);
				// With att_spd 5000 and att_spd_res 1000, left is 5 and right is 4000 / 5001 ≈
				// 0.7998. Then rr = (int)8.998 = 8, so coeffi = 0.8 × 5 = 4 and the final
				// coefficient is 2.
				coeffi = (rr / 10f) * left;
			}
			if(coeffi <= 0)
            {
				// When att_spd_res exceeds att_spd, right is negative and rr truncates to 0 or
				// below. That makes coeffi zero or negative, so it is reset to 1, giving a final
				// coefficient of 0.5.
				coeffi = 1;
            }
			battleExtraParms.DamageCoefficient = 0.5f * coeffi;
			return 0;
		}


	}
}
