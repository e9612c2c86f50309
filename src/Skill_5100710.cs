/*
 * A unit skill that, on setup, zeroes its template's post-use rage regain and records a matching
 * passive skill. On each hit it fills the battle parameters with the attacker's attack values and
 * a damage multiplier picked from Coefficient by skill level.
 */
using ZaldaraCommon;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;

using CommonAI.Interpret;

using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
	internal class Skill_5100710 : UnitSkill
	{

		/// <summary>
		/// Set by OnInit to the first entry in the unit's passive list whose SkillID is 99999; it
		/// stays null when no entry matches or the list is null.
		/// </summary>
		public GameSkill bufSkill = null;

		float[] Coefficient = new float[]{2.5f,3.5f,4.5f,5.5f,6.5f};

        protected override void OnInit(ZaldaraCommon.Plugins.GameSkill info, ZaldaraVirtual unit, ref CommonAI.Zone.SkillTemplate template)
		{

              if (unit != null && unit.mProp != null)
              {

              }

              if (template != null)
              {
                  var pp = template.Properties as ZaldaraSkillProperties;

			      if (info != null)
			      {
			      }
                  if (pp != null)
                  {
                      // Stops rage regain after use. This is skipped unless the properties are
                      // ZaldaraSkillProperties.
                      pp.SkillOverAngerRecover = 0;
                  }
              }

              if (unit.mProp.ServerData.Skills.UnitPassive != null)
              {
                  foreach (var k in unit.mProp.ServerData.Skills.UnitPassive)
                  {
                      if (k.SkillID == 99999)
                      {
                          bufSkill = k;
                          break;
                      }
                  }
              }



		}


        //技能号
		public override int SkillID
        {
			get
            {
				return _SkillID;
			}
		}



        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // Overwrites any magic and physical attack already in the parameters with the
            // attacker's MirrorProp values.
            battleExtraParms.MagicAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.MAtk);
            battleExtraParms.PhyAtk   = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PAtk);
            int lv = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.SkillLevel);
            // Clamps the level into 1..5 so Coefficient[lv - 1] stays in range: -1 becomes 1,
            // giving 2.5, level 4 gives 5.5, and 7 becomes 5, giving 6.5.
            if (lv <= 0) lv = 1;
            if (lv > Coefficient.Length) lv = Coefficient.Length;
            battleExtraParms.DamageCoefficient = Coefficient[lv - 1];

			return 0;
		}


		//本技能ID 5100710
		public static int _SkillID = 5100710;



	}
}
