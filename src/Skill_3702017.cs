/*
 * Sets the hit values for skill 3702017 as a physical attack with a coefficient of 0.7, and also
 * removes a flat amount of HP from the target. OnInit sets SkillOverAngerRecover to 0 on
 * ZaldaraSkillProperties templates. It keeps in bufSkill the first UnitPassive skill with SkillID
 * 99999. OnHitProcess fills battleExtraParms from the attacker's AttrATK and then calls AddHP on
 * the target directly.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Resource.DataHelper;
using ZaldaraCommon.Tools;

/// <summary>
/// 技能ID:3702017
/// 攻击技能
/// </summary>

namespace SyteVio.CustomSkill
{
	class Skill_3702017 : UnitSkill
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
                // Stops at the first passive with that ID. If none matches, bufSkill keeps its
                // previous value, which is null on a new instance.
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
	    /// SkillID reads this static, so all instances share the same ID.
	    /// </summary>
	    public static int _SkillID = 3702017;
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
	    {
	        int attr = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.AttrATK);
            battleExtraParms.MagicAtk = 0;
	        battleExtraParms.PhyAtk = attr;
	        battleExtraParms.DamageCoefficient = 0.7f;
	        // The 3900 HP reduction does not depend on AttrATK. It is applied here on every hit,
	        // with the attacker's mUnit passed as the second argument. Example: AttrATK 1000 gives
	        // PhyAtk 1000 and coefficient 0.7, plus AddHP(-3900).
	        hitter.mUnit.AddHP(-3900,attacker.mUnit);
	
            
	        return 0;
	    }
	    
	}
}
