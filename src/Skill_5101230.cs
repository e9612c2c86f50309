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
	internal class Skill_5101230 : UnitSkill
	{

		/// <summary>
		/// Set by OnInit to the first entry in the unit's passive list whose SkillID is 99999; it
		/// stays null when no entry matches or the list is null.
		/// </summary>
		public GameSkill bufSkill = null;

		float[] Coefficient = new float[]{3.0f,4.2f,5.4f,6.6f,7.8f,9.0f};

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
            // Clamps the level into 1..6 so Coefficient[lv - 1] stays in range: 0 or less becomes
            // 1, giving 3.0, level 3 gives 5.4, and 10 becomes 6, giving 9.0.
            if (lv <= 0) lv = 1;
            if (lv > Coefficient.Length) lv = Coefficient.Length;
            battleExtraParms.DamageCoefficient = Coefficient[lv - 1];

			return 0;
		}


		//本技能ID 5101230
		public static int _SkillID = 5101230;



	}
}
