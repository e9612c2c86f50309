/*
 * Skill 21030 only sets up a physical hit. On each hit it clears the magic attack, copies the
 * attacker's physical attack into the battle params, and sets a damage coefficient from a
 * level-indexed table multiplied by 1.6. OnInit zeroes SkillOverAngerRecover on the template and
 * records the unit's passive skill 99999 in bufSkill.
 */
using System;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using ZaldaraCommon.Plugins;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Helper;

namespace SyteVio.CustomSkill
{
    class Skill_21030 :UnitSkill
    {
        public GameSkill bufSkill = null;

        //基础伤害
        private Int32[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

        //技能伤害系数
        private float[] Coefficient = { 0.53f, 0.56f, 0.59f, 0.62f, 0.65f, 0.68f, 0.71f, 0.74f, 0.77f, 0.8f, 0.83f, 0.86f, 0.89f, 0.92f, 0.95f, 0.98f, 1.01f, 1.04f, 1.07f, 1.1f, 1.13f, 1.16f, 1.19f, 1.22f, 1.25f, 1.28f, 1.31f, 1.34f, 1.37f, 1.4f, 1.43f, 1.46f, 1.49f, 1.52f, 1.55f, 1.58f, 1.61f, 1.64f, 1.67f, 1.7f }; //用到的技能伤害系数的数量

        
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            
            if (unit != null && unit.mProp != null)
            {
            }
            if (template != null)
            {
                ZaldaraSkillProperties skillProp = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {

                }
                if (skillProp != null)
                {
                    skillProp.SkillOverAngerRecover = 0;
                }
                
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var p in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (p.SkillID == 99999)
                    {
                        this.bufSkill = p;
                        break;

                    }
                }
            }

           
            
        }

        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        ///<summary>
        ///判断命中后做的伤害是何种伤害(物理/法术)
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropType_Atk_Phy); ;
            // Level 1 gives 0.53 × 1.6 = 0.848, and level 40 gives 1.7 × 1.6 = 2.72.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;

            
            return 0;
        }
        

        
        public static int _SkillID = 21030;
    }
}
