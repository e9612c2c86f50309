/*
 * Defines skill 350324: init zeroes over-anger recovery and caches passive 99999, and each hit
 * turns the attacker's Attack value into purely physical attack at a coefficient of 2.1000001.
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
  internal class Skill_350324 : UnitSkill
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
			// Runs only when the passive list exists; the first entry with SkillID 99999 is stored
			// in bufSkill, and bufSkill stays null if none matches.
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

    public static int _SkillID = 350324;
    
protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs,
        ref BattleExtraParams battleExtraParms)
    {

			int _phpwr = attacker.MirrorProp.getPropValue(ExtraPropType.Attack);
			// Zeroing MagicAtk means only PhyAtk carries the attacker's Attack. For example,
			// Attack 600 sets PhyAtk to 600 with a coefficient of 2.1000001.
			battleExtraParms.MagicAtk = 0;
			battleExtraParms.PhyAtk = _phpwr;
			
			//攻击系数
			battleExtraParms.DamageCoefficient = 2.1000001f;
			return 0;
		}
    }
}
