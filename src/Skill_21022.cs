/*
 * Skill 21022 combines level-scaled physical damage, a timed buff on the target, and extra hate.
 * Each hit first fills the battle params from the attacker's physical attack and a level
 * coefficient. It then applies buff 52004 to the target, with a duration that starts at 3000 ms
 * and is adjusted from the attacker's attack speed and the target's brother speed. Finally, it
 * reports ten times the attack plus the first hate-list value to the target's hate system. OnInit
 * zeroes SkillOverAngerRecover and records the unit's passive skill 99999.
 */
using System;
using System.Collections.Generic;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Helper;

namespace SyteVio.CustomSkill
{
    class Skill_21022 :UnitSkill
    {
        public GameSkill bufSkill = null;
        //BUF
        private BuffTemplate buf = null;

        //基础伤害
        private Int32[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

        //技能伤害系数
        private float[] Coefficient = { 0.5f, 0.53f, 0.56f, 0.59f, 0.62f, 0.65f, 0.68f, 0.71f, 0.74f, 0.77f, 0.8f, 0.83f, 0.86f, 0.89f, 0.92f, 0.95f, 0.98f, 1.01f, 1.04f, 1.07f, 1.1f, 1.13f, 1.16f, 1.19f, 1.22f, 1.25f, 1.28f, 1.31f, 1.34f, 1.37f, 1.4f, 1.43f, 1.46f, 1.49f, 1.52f, 1.55f, 1.58f, 1.61f, 1.64f, 1.67f }; //用到的技能伤害系数的数量

        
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
            int baseAtk = 1;
            baseAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropType_Atk_Phy); //获取自身物攻属性
            int damage = baseAtk * 10;
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = baseAtk;
            // Level 1 gives 0.8, and level 40 gives about 2.67.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;
            if(buf == null)
            {
                buf = attacker.mUnit.Templates.GetBuff(52004).Clone() as BuffTemplate;
            }
            if(buf != null)
            {
                // The attack speed comes from the attacker, while the brother speed is read from
                // the target.
                int attackspeed = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropType_EquipAttackSpeed);
                int brotherspeed = hitter.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropType_EquipBrotherSpeed);
                int time = 3000;
                // The 3000 ms base and both speed values go to CustomSkillInit.Speedupdate, whose
                // result becomes the buff's life.
                buf.LifeTimeMS = DllInit.CustomSkillInit.Speedupdate(attackspeed, brotherspeed, time);
                attacker.RegistSendBuff(buf);
            }
            // This adds the cached clone, so the duration set above is used.
            hitter.mUnit.addBuff(buf, attacker.mUnit);
            HateSystem hs = hitter.GetHateSystem();

            int maxVal = 0;
            List<HateSystem.HateInfo> lhi = new List<HateSystem.HateInfo>();
            hs.GetHateList(lhi);
            // Only the first list entry is used; an empty list adds nothing.
            foreach (HateSystem.HateInfo hi in lhi)
            {
                maxVal = hi.HateValue; //仇恨值第一的玩家的仇恨值
                break;
            }
            // For example, an attack of 400 and a first hate value of 1000 give 4000 + 1000 =
            // 5000.
            damage = damage + maxVal;
            hitter.GetHateSystem().OnHitted(attacker.mUnit, source, damage);

            return 0;
        }
        

        
        public static int _SkillID = 21022;
    }
}
