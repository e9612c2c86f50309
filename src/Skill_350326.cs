/*
 * Defines skill 350326: init zeroes over-anger recovery and caches passive 99999, and each hit
 * makes the damage purely magical, taking the attacker's Attack value at a coefficient of 2.29.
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
  internal class Skill_350326 : UnitSkill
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
			// and the loop stops.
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

    public static int _SkillID = 350326;
    
protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs,
        ref BattleExtraParams battleExtraParms)
    {

			int _mpwr = attacker.MirrorProp.getPropValue(ExtraPropType.Attack);
			// Unlike the physical skills, Attack goes into MagicAtk and PhyAtk is zeroed. For
			// example, Attack 500 sets MagicAtk to 500 with a coefficient of 2.29.
			battleExtraParms.MagicAtk = _mpwr;
			battleExtraParms.PhyAtk = 0;
			
			//攻击系数
			battleExtraParms.DamageCoefficient = 2.29f;
			return 0;
		}
    }
}
