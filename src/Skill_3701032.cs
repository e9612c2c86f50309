/*
 * Sets the hit values for skill 3701032 as a magic attack, with a higher coefficient for hits from
 * one spell template. OnInit sets SkillOverAngerRecover to 0 on ZaldaraSkillProperties templates.
 * It keeps in bufSkill the first UnitPassive skill with SkillID 99999. OnHitProcess takes MagicAtk
 * from the attacker's AttrATK and clears PhyAtk. It then picks the coefficient from the spell that
 * caused the hit.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Resource.DataHelper;
using ZaldaraCommon.Tools;

/// <summary>
/// 技能ID:3701032
/// 攻击技能
/// </summary>

namespace SyteVio.CustomSkill
{
	class Skill_3701032 : UnitSkill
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
                // Only the first passive with that ID is kept; later entries with the same ID are
                // skipped by the break. With no match, bufSkill stays unchanged.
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
	    public static int _SkillID = 3701032;
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
	    {
	        int attr = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.AttrATK);
	        battleExtraParms.MagicAtk = attr;
	        battleExtraParms.PhyAtk = 0;
	        // 1.925 is the default coefficient; the spell check below is the only thing that
	        // replaces it.
	        battleExtraParms.DamageCoefficient = 1.925f;
            SpellTemplate spell = source.FromSpell;
            if (spell != null)
            {
                // Example: with AttrATK 800, a hit from spell 37010322 with a non-null gs gives
                // MagicAtk 800 and coefficient 3.75. A hit with no FromSpell, another template ID
                // or a null gs keeps 1.925. PhyAtk stays 0 in every case.
                if (spell.TemplateID == 37010322)
                {
                    if (gs != null)
                    {
				        battleExtraParms.MagicAtk = attr;
				        battleExtraParms.DamageCoefficient = 3.75f;
                    }
                }
            }
            
	        // The result is 0 on both branches.
	        return 0;
	    }
	    
	}
}
