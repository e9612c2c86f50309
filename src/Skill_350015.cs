/*
 * Defines skill 350015: besides the shared init that zeroes over-anger recovery and caches passive
 * 99999, each hit may place buff 90016 on the target, sourced from the attacker, and the damage
 * parameters are left as they are.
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
  internal class Skill_350015 : UnitSkill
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
			// The first match wins, so later passives with ID 99999 are ignored. bufSkill stays
			// null when no passive matches.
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

    public static int _SkillID = 350015;
    
protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs,
        ref BattleExtraParams battleExtraParms)
    {
			InstanceUnit.BuffState _b90002 = hitter.mUnit.GetBuffByID(90002);
			InstanceUnit.BuffState _b90015 = hitter.mUnit.GetBuffByID(90015);
			InstanceUnit.BuffState _b90016 = hitter.mUnit.GetBuffByID(90016);
			// Buff 90016 is added only when the target has none of 90002, 90015 or 90016. So an
			// existing 90016 is never reapplied, and either of the other two buffs blocks it.
			if(_b90002 == null && _b90015 == null && _b90016 == null)
			{
				hitter.mUnit.addBuff(90016, attacker.mUnit, false);
			}
			return 0;
		}
    }
}
