/*
 * Skill 21051 is 21050's fire-element physical hit plus a timed buff on the target. Each hit fills
 * in physical attack, a level coefficient, fire element type and element damage. It then applies
 * buff 52004, whose 3000 ms base duration is adjusted by CustomSkillInit.Speedupdate from the
 * attacker's attack speed and the target's brother speed. OnInit zeroes SkillOverAngerRecover on
 * the template and records the unit's passive skill 99999. The buff clone is made once and reused
 * on later hits.
 */
using System;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using CommonAI.Zone.Formula;

namespace SyteVio.CustomSkill
{
    class Skill_21051 :UnitSkill
    {
        public GameSkill bufSkill = null;
        //BUF
        private BuffTemplate buf = null;
        //基础伤害
        private Int32[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

        //技能伤害系数
        private float[] Coefficient = { 0.35f, 0.356f, 0.362f, 0.368f ,0.374f,0.38f,0.386f,0.392f,0.398f,0.404f,0.41f,0.416f,0.422f,0.428f,0.434f,0.44f,0.446f,0.452f,0.458f,0.464f,0.47f,0.476f,0.482f,0.488f,0.494f,0.5f,0.506f,0.512f,0.518f,0.524f,0.53f,0.536f,0.542f,0.548f,0.554f,0.56f,0.566f,0.572f,0.578f,0.584f};
        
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
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropType_Atk_Phy);
            // Level 10 gives 0.404 × 1.6 ≈ 0.65.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;
            // The cast result is used without a null check, so the attack properties must be
            // ZaldaraAttackProperties.
            ZaldaraAttackProperties prop = source.Attack.Properties as ZaldaraAttackProperties; //获取攻击属性
            prop.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.Fire; //火属性
            int elementdamage = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropType_Atk_Element);
            battleExtraParms.ElementDamage = elementdamage;
            // ElementDamagePer is a fixed -800 here, as in 21050.
            battleExtraParms.ElementDamagePer = -800;
            if(buf == null)
            {
                buf = attacker.mUnit.Templates.GetBuff(52004).Clone() as BuffTemplate;
            }
            if(buf != null)
            {
                // The attack speed is read from the attacker, while the brother speed comes from
                // the target.
                int attackspeed = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropType_EquipAttackSpeed);
                int brotherspeed = hitter.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropType_EquipBrotherSpeed);
                int time = 3000;
                // Speedupdate receives the 3000 ms base with both speed values, and its result
                // replaces the clone's LifeTimeMS.
                buf.LifeTimeMS = DllInit.CustomSkillInit.Speedupdate(attackspeed, brotherspeed, time);
                attacker.RegistSendBuff(buf);
            }
            // Like 21022 this applies the cached clone itself, so the adjusted duration is used;
            // it also runs when the clone is null.
            hitter.mUnit.addBuff(buf, attacker.mUnit);
            return 0;
        }
        

        
        public static int _SkillID = 21051;
    }
}
