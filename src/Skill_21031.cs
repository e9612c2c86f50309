/*
 * Skill 21031 sets up a level-scaled physical hit and puts a timed buff from template 52003 on the
 * target. The buff's duration starts at 1500 ms. It is adjusted by CustomSkillInit.Dizzyupdate
 * from the attacker's boss-dizzy resistance and the target's monster-dizzy resistance. OnInit
 * zeroes SkillOverAngerRecover on the template and records the unit's passive skill 99999. The
 * buff clone is created once and kept in a field, so each hit rewrites its duration before it is
 * applied again.
 */
using System;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using CommonAI.Zone.Formula;

namespace SyteVio.CustomSkill
{
    class Skill_21031 :UnitSkill
    {
        public GameSkill bufSkill = null;
        //BUF
        private BuffTemplate buf = null;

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
            // Level 10 gives 0.8 × 1.6 = 1.28.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;
            if(buf == null)
            {
                buf = attacker.mUnit.Templates.GetBuff(52003).Clone() as BuffTemplate;
            }
            if(buf != null)
            {
                // The first resistance value comes from the attacker and the second from the
                // target.
                int bossdizzyres = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropType_EquipBossDizzyRes);
                int mondizzyres = hitter.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropType_EquipMonDizzyRes);
                int time = 1500;
                buf.LifeTimeMS = DllInit.CustomSkillInit.Dizzyupdate(bossdizzyres, mondizzyres, time);
                attacker.RegistSendBuff(buf);
            }
            // The target receives the cached clone, with its duration just recomputed and the
            // attacker's unit as source.
            hitter.mUnit.addBuff(buf, attacker.mUnit);
            return 0;
        }
        

        
        public static int _SkillID = 21031;
    }
}
