/*
 * Skill 21012 gives the attacker two buffs on itself whenever a hit is processed. One is a shield
 * from buff template 51026, sized at 6% of the attacker's total attack. The other comes from
 * template 51017, with a fixed 5000 ms life and a BuffPer value read from the level-indexed xixue
 * table. OnInit runs first: it zeroes SkillOverAngerRecover on the skill template and records the
 * unit's passive skill 99999. Both buff clones are created on the first hit and kept in fields, so
 * each later hit rewrites and re-adds the same two instances.
 */
using System;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Helper;

namespace SyteVio.CustomSkill
{
    class Skill_21012 :UnitSkill
    {
        /// <summary>
        /// Set by OnInit to the first passive skill whose SkillID is 99999. It stays null when the
        /// unit has no such passive.
        /// </summary>
        public GameSkill bufSkill = null;
        //BUF
        private BuffTemplate buf = null;
        private BuffTemplate buf2 = null;
        //基础伤害
        private Int32[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

        //技能伤害系数
        private float[] Coefficient = { 0.1f, 0.93f, 1.08f, 1.23f, 1.33f }; //用到的技能伤害系数的数量量

        /// <summary>
        /// Read at SkillLevel - 1, so the 40 entries cover levels 1 to 40. Each level adds 6: level
        /// 1 gives 70 and level 3 gives 82.
        /// </summary>
        int[] xixue = { 70, 76, 82, 88, 94,100, 106, 112, 118, 124,130,136,142,148,154,160,166,172,178,184,190,196,202,
                208,214,220,226,232,238,244,250,256,262,268,274,280,286,292,298,304 };

        /// <summary>
        /// Only the properties object that template points to is changed; the ref parameter itself
        /// is never reassigned.
        /// </summary>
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
            int baseAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropType_Atk_All);
            if(buf == null)
            {
                buf = attacker.mUnit.Templates.GetBuff(51026).Clone() as BuffTemplate;
            }
            if (buf != null)
            {
                ZaldaraBuffProperties bufProp;
                bufProp = buf.Properties as ZaldaraBuffProperties;
                // This is integer arithmetic. A total attack of 1000 gives a 60-point shield, and
                // any attack below 17 rounds down to 0.
                bufProp.BuffAttributes.ShieldHP = baseAtk * 6 / 100;
                attacker.RegistSendBuff(buf);
            }
            if(buf2 == null)
            {
                buf2 = attacker.mUnit.Templates.GetBuff(51017).Clone() as BuffTemplate;
            }
            if(buf2 != null)
            {
                ZaldaraBuffProperties bufProp;
                bufProp = buf2.Properties as ZaldaraBuffProperties;
                bufProp.BuffAttributes.BuffPer = xixue[gs.SkillLevel-1];
                buf2.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf2);
            }
            // Both buffs target the attacker's own unit, and the attacker's unit is also the
            // source.
            attacker.mUnit.addBuff(buf,attacker.mUnit);
            attacker.mUnit.addBuff(buf2, attacker.mUnit);
            return 0;
        }
  
        public static int _SkillID = 21012;
    }
}
