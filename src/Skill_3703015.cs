/*
 * Sets up skill 3703015 and supplies the damage inputs for each of its hits. OnInit adjusts the
 * skill template and stores the unit's first passive with ID 99999 in bufSkill. OnHitProcess
 * writes into the ref BattleExtraParams, so the caller sees the values.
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
    class Skill_3703015 : UnitSkill
    {


        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties up = unit.mProp;
            }

            if (template != null)//可用
            {
                // For any other property type the as-cast gives null, and the template stays as it
                // is.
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




            // The loop breaks at the first passive with SkillID 99999, so only that one is stored.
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

        /// <summary>
        /// The field is static, so it is shared by all instances of this class.
        /// </summary>
        public static int _SkillID = 3703015;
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
            // The physical attack is routed through MagicAtk with PhyAtk zeroed. For example,
            // attack 2000 becomes MagicAtk 2000 with a coefficient of 0.5.
            battleExtraParms.MagicAtk = atk;
            battleExtraParms.PhyAtk = 0;
            battleExtraParms.DamageCoefficient = 0.5f;

            return 0;
        }

    }
}
