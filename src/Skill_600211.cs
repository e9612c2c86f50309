/*
 * Defines skill 600211: init zeroes over-anger recovery and caches passive 99999, and each hit
 * adds a tenth of the target's MaxHP to the target, credited to the attacker, then gives the
 * target buff 81004.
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
  internal class Skill_600211 : UnitSkill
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
			// in bufSkill.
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

    public static int _SkillID = 600211;
    
protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs,
        ref BattleExtraParams battleExtraParms)
    {

			// Multiplying before dividing keeps integer precision until the end. For example,
			// MaxHP 995 gives 9950 / 100 = 99 HP, and any MaxHP below 10 gives 0.
			int _chp = hitter.MirrorProp.getPropValue(ExtraPropType.MaxHP);
			hitter.mUnit.AddHP((_chp * 10 / 100),attacker.mUnit);
			// The buff is added after the HP change on every hit, with no check for whether the
			// target already has it.
			hitter.mUnit.addBuff(81004, attacker.mUnit, false);
			return 0;
		}
    }
}
