/*
 * Defines skill 320096: on init it zeroes the skill's over-anger recovery and looks up the
 * caster's passive 99999, and on each hit it makes the attack purely physical, based on the
 * attacker's PAKDmgUP value and scaled by 1.3.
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
  internal class Skill_320096 : UnitSkill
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
			// Takes the first passive whose SkillID is 99999 and stops there; if no passive
			// matches, bufSkill stays null.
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

    public static int _SkillID = 320096;
    
protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs,
        ref BattleExtraParams battleExtraParms)
    {
			int _pakdmg = 1;
			// This assignment overwrites the starting value of 1, so PhyAtk comes from PAKDmgUP on
			// every hit. For example, PAKDmgUP 200 gives PhyAtk 200 with a coefficient of 1.3.
			_pakdmg = attacker.MirrorProp.getPropValue(ExtraPropType.PAKDmgUP);
			battleExtraParms.MagicAtk = 0;
			battleExtraParms.PhyAtk = _pakdmg;
			battleExtraParms.DamageCoefficient = 1.3f;
			return 0;
		}
    }
}
