/*
 * Sets up skill 3702013 and supplies its per-hit damage inputs, which depend on the spell that
 * carried the hit. OnInit adjusts the skill template and records a passive from the unit.
 * OnHitProcess writes the attack values and a coefficient into the ref BattleExtraParams.
 */
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone.Skill.Flyer;
using ZaldaraCommon.Plugins.ZaldaraOtherObject;
using CommonAI.Zone.Condition;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using CommonAI.Zone.Formula;
using CommonAI.Zone;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Damages;
using CommonLang;
namespace SyteVio.CustomSkill
{
    class Skill_3702013 : UnitSkill
    {


        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties up = unit.mProp;
            }

            if (template != null)//可用
            {
                ZaldaraSkillProperties sp = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (sp != null)
                {
                    //设置怒气消耗
                    sp.SkillOverAngerRecover = 0;

                }
            }




            // Only the first passive with SkillID 99999 is kept, since the loop breaks on it.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    //先判断被动技能中是否存在buf
                    if (item.SkillID == 99999)
                    {
                        bufSkill = item;
                        break;
                    }
                }
            }


        }

        public static int _SkillID = 3702013;
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        public GameSkill bufSkill;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            //获取攻击者物理攻击力
            int atk = attacker.MirrorProp.getPropValue(ExtraPropType.PhyAtk);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atk;
            // In the default case only physical attack is used, scaled by 3.75.
            battleExtraParms.DamageCoefficient = 3.75f;
            // A null FromSpell skips the override below and leaves the default values in place.
            SpellTemplate st = source.FromSpell;
            if (st != null)
            {
                // Hits from spell template 37020134 with a non-null gs keep PhyAtk, add the same
                // value as MagicAtk and drop the coefficient to 0.75. With attack 1000, the
                // default gives PhyAtk 1000 at 3.75, while this spell gives PhyAtk 1000 and
                // MagicAtk 1000 at 0.75.
                if (st.TemplateID == 37020134)
                {
                    if (gs != null)
                    {
                        battleExtraParms.MagicAtk = atk;
                        battleExtraParms.DamageCoefficient = 0.75f;
                    }
                }
            }
            return 0;
        }

    }
}
