/*
 * Sets up skill 3702016 and supplies the damage inputs for each of its hits. OnInit adjusts the
 * skill template and stores the unit's first passive with ID 99999 in bufSkill. OnHitProcess
 * writes into the ref BattleExtraParams, so whatever it sets reaches the caller.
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
    class Skill_3702016 : UnitSkill
    {


        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties up = unit.mProp;
            }

            // Template changes happen only for a non-null template whose Properties is a
            // ZaldaraSkillProperties.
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




            // The first passive with SkillID 99999 wins, and the loop stops there.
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

        public static int _SkillID = 3702016;
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        /// <summary>
        /// Holds the passive found in OnInit, or keeps its prior value when no passive matched.
        /// </summary>
        public GameSkill bufSkill;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            //获取攻击者物理攻击力
            int atk = attacker.MirrorProp.getPropValue(ExtraPropType.PhyAtk);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atk;
            // A coefficient of 1 passes the attacker's physical attack through unscaled, with no
            // magic part.
            battleExtraParms.DamageCoefficient = 1;


            return 0;
        }

    }
}
