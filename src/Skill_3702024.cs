/*
 * Sets the hit values for skill 3702024 as a magic attack with a coefficient of 5, and then calls
 * kill on the target. OnInit sets SkillOverAngerRecover to 0 when the template's properties are
 * ZaldaraSkillProperties. It keeps in bufSkill the first UnitPassive skill with SkillID 99999.
 * OnHitProcess writes the attacker's AttrATK into MagicAtk, clears PhyAtk and sets the coefficient
 * before the kill call.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Resource.DataHelper;
using ZaldaraCommon.Tools;

/// <summary>
/// 技能ID:3702024
/// 攻击技能
/// </summary>

namespace SyteVio.CustomSkill
{
	class Skill_3702024 : UnitSkill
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
                // The break keeps the first passive with that ID. If there is none, bufSkill is
                // left as it was, which is null on a new instance.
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
	    /// SkillID returns this static, so all instances share the ID.
	    /// </summary>
	    public static int _SkillID = 3702024;
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
	    {
	        int attr = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.AttrATK);
	        battleExtraParms.MagicAtk = attr;
            battleExtraParms.PhyAtk = 0;
	        battleExtraParms.DamageCoefficient = 5;
            // kill is called on every hit, after battleExtraParms is filled. Its arguments are the
            // target's own mUnit, true and null. Example: AttrATK 1000 gives MagicAtk 1000, PhyAtk
            // 0 and coefficient 5, and then the kill call runs.
            hitter.mUnit.kill(hitter.mUnit, true, null);
            
	        return 0;
	    }
	    
	}
}
