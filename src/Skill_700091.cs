/*
 * Defines skill 700091: init zeroes over-anger recovery and caches passive 99999, and each hit
 * subtracts a fixed amount from the target's CurrentHP, chosen by which buffs the attacker
 * carries.
 */
using ZaldaraCommon;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.Buffs;
using CommonLang.Utility;
using CommonLang;
using CommonAI.Zone.Instance;
using CommonAI.Zone;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonLang.Log;

namespace SyteVio.CustomSkill
{
  internal class Skill_700091 : UnitSkill
  {
    public GameSkill bufSkill;

    protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
    {
      ZaldaraUnitProperties prop = (unit != null) ? unit.mProp : null;
      ZaldaraSkillProperties sp = (template != null) ? template.Properties as ZaldaraSkillProperties : null;
      if (sp != null)
      {
        sp.SkillOverAngerRecover = 0;
      }
			// Runs only when the passive list exists; the first entry with SkillID 99999 is kept
			// and the rest are skipped.
			if (unit.mProp.ServerData.Skills.UnitPassive != null)
			{
				foreach (GameSkill skill in unit.mProp.ServerData.Skills.UnitPassive)
				{
					if (skill.SkillID == 99999)
					{
						bufSkill = skill;
						break;
					}
				}
			}
        }
    public override int SkillID {
      get { return _SkillID; }
    }

    public static int _SkillID = 700091;
    
protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs,
        ref BattleExtraParams battleExtraParms)
    {

			// Buff 30005 is checked first, so an attacker holding both 30005 and 30006 deals 40,
			// not 1000. 30006 alone deals 1000, and neither buff deals 20.
			if(attacker.mUnit.GetBuffByID(30005) != null)
			{
				// CurrentHP is changed directly, so the attacker is not passed along and the
				// damage parameters stay untouched.
				hitter.mUnit.CurrentHP -= 40;
			}
			else
			{
				InstanceUnit.BuffState _debuff = attacker.mUnit.GetBuffByID(30006);
				if(_debuff != null)
				{
					hitter.mUnit.CurrentHP -= 1000;
				}
				else
				{
					hitter.mUnit.CurrentHP -= 20;
				}
			}
			return 0;
		}
    }
}
