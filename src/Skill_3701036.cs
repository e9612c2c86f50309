/*
 * Sets the hit values for skill 3701036 as a magic attack. OnInit sets SkillOverAngerRecover to 0
 * on ZaldaraSkillProperties templates. It stores in bufSkill the first UnitPassive skill of the
 * unit whose SkillID is 99999. OnHitProcess writes the attacker's AttrATK into MagicAtk, sets
 * PhyAtk to 0 and sets a coefficient of 2.29.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Resource.DataHelper;
using ZaldaraCommon.Tools;

/// <summary>
/// 技能ID:3701036
/// 攻击技能
/// </summary>

namespace SyteVio.CustomSkill
{
	class Skill_3701036 : UnitSkill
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
                // Only the first matching passive is kept because of the break. If the list has
                // none, bufSkill is unchanged, which is null on a new instance.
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
	    /// SkillID reads this static on each access, so all instances share the ID.
	    /// </summary>
	    public static int _SkillID = 3701036;
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
	    {
	        // AttrATK comes from MirrorProp at the moment of the hit, not from init.
	        int attr = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.AttrATK);
	        battleExtraParms.MagicAtk = attr;
	        battleExtraParms.PhyAtk = 0;
	        // Example: AttrATK 1000 gives MagicAtk 1000, PhyAtk 0 and coefficient 2.29.
	        battleExtraParms.DamageCoefficient = 2.29f;
	        return 0;
	    }
	    
	}
}
