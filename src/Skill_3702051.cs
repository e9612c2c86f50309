/*
 * Handles hits for skill 3702051 by setting the damage coefficient to 0 and removing a flat 8950
 * HP from the target through AddHP. The attacker's mUnit is passed as AddHP's second argument.
 * OnInit sets SkillOverAngerRecover to 0 when the template's properties are
 * ZaldaraSkillProperties. It keeps in bufSkill the first UnitPassive skill with SkillID 99999. No
 * attack stat is read on a hit.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Resource.DataHelper;
using ZaldaraCommon.Tools;

/// <summary>
/// 技能ID:3702051
/// 攻击技能
/// </summary>

namespace SyteVio.CustomSkill
{
	class Skill_3702051 : UnitSkill
	{
	    //技能解锁Buff
		public GameSkill bufSkill;
		
	    protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
	    {
	        SkillTemplate config = template;
            if (unit != null)
            {
                ZaldaraUnitProperties attr = unit.mProp;
                if (attr != null)
                {
                }
            }

            if (config != null)
            {
                // Only ZaldaraSkillProperties get their rage recovery set to zero. Any other
                // property type keeps its own value.
                if (config.Properties is ZaldaraSkillProperties nmProp)
                {
                    if (info != null)
                    {
                    }

                    if (nmProp != null)
                    {
                        nmProp.SkillOverAngerRecover = 0;
                    }
                }
            }

            //检查技能解锁Buff
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // The break keeps the first passive with that ID. If none matches, bufSkill is
                // unchanged, which is null on a new instance.
                foreach (GameSkill listA in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (listA.SkillID == 99999)
                    {
                        bufSkill = listA;
                        break;
                    }
                }
            }
	    }



        /// <summary>
        /// Skill ID
        /// </summary>
		public override int SkillID => _SkillID;
	    /// <summary>
	    /// SkillID returns this static, shared by all instances of the class.
	    /// </summary>
	    public static int _SkillID = 3702051;
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
	    {
	        //固伤
	        battleExtraParms.DamageCoefficient = 0;
            //实伤
            hitter.mUnit.AddHP(-8950,attacker.mUnit);
            
	        // MagicAtk and PhyAtk are left as they were in battleExtraParms, because only the
	        // coefficient is written. The target loses 8950 HP on every hit, regardless of
	        // attacker stats.
	        return 0;
	    }
	    
	}
}
