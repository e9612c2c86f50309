/*
 * Sets up skill 3702015 and supplies the damage inputs for each of its hits. OnInit adjusts the
 * skill template and records the unit's first passive with ID 99999. OnHitProcess writes physical
 * attack and a large coefficient into the ref BattleExtraParams, so the caller gets the values.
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
    class Skill_3702015 : UnitSkill
    {


        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties up = unit.mProp;
            }

            if (template != null)//可用
            {
                // Properties is read with as, so a mismatched type yields null and skips the
                // change below.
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




            // The passives are scanned in order, and the first one with SkillID 99999 is kept.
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
        /// The field is static, so one value backs SkillID for every instance of this class.
        /// </summary>
        public static int _SkillID = 3702015;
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
            // This is a physical-only hit with a coefficient of 80.5. For example, attack 1000
            // enters as PhyAtk 1000 paired with 80.5.
            battleExtraParms.DamageCoefficient = 80.5f;

            return 0;
        }

    }
}
