/*
 * Defines a physical-damage skill that sets the hit's parameters and then kills its own caster. It
 * supplies the attacker's mirror property 6 as physical attack, sets magic attack to zero, and
 * sets a step-based damage coefficient. The coefficient is the table value for the ShowStoneID
 * step times 0.75. OnInit, run first, sets SkillOverAngerRecover to 0 and keeps the first passive
 * with SkillID 99999 in bufSkill.
 */
using CommonAI.Zone;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    /// <summary>
    /// 气绝：【物理】技能的实际攻击力进行放大（随技能的等级提升） 追加一次强制死亡指令（该技能开场发动1次）
    /// </summary>
    class Skill_500152 : UnitSkill
    {
        /// <summary>
        /// 技能标记
        /// </summary>
        public static int _SkillID = 500152;
        /// <summary>
        /// 被动buff
        /// </summary>
        public GameSkill bufSkill;

        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Base value per step, indexed by step - 1. The 40 entries go from 0.360 to 0.830, mostly
        /// rising by 0.010, with a rise of 0.020 at step 4 and at every fifth step after it.
        /// </summary>
        private float[] Coefficient=new float[]   {
            0.360f,0.370f,0.380f,0.400f,0.410f,0.420f,0.430f,0.440f,0.460f,0.470f,
            0.480f,0.490f,0.500f,0.520f,0.530f,0.540f,0.550f,0.560f,0.580f,0.590f,
            0.600f,0.610f,0.620f,0.640f,0.650f,0.660f,0.670f,0.680f,0.700f,0.710f,
            0.720f,0.730f,0.740f,0.760f,0.770f,0.780f,0.790f,0.800f,0.820f,0.830f
};

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var prop = unit.mProp;
                if (prop != null)
                {
                }
            }
            if (template != null)
            {
                var prop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (prop != null)
                {
                    prop.SkillOverAngerRecover = 0;
                }
            }

            //bufSkill
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Scans the passive list and keeps the first SkillID 99999.
                foreach (var item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (item.SkillID == 99999)//捕捉技能包含ID
                    {
                        this.bufSkill = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 技能标记
        /// </summary>
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, CommonAI.Zone.Formula.AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            //技能伤害：攻击力*系数(攻击力为 搜出练气的方式）
            int atk = attacker.MirrorProp.getPropValue((ExtraPropType)6);
            // The attack (mirror property 6) is passed on as physical attack and magic attack is
            // zeroed, as the skill is physical.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atk;


            // The step comes from ShowStoneID, not from gs.SkillLevel.
            int skillstep = attacker.MirrorProp.getPropValue(ExtraPropType.ShowStoneID);//技能阶数
            // Any step at or below 1 becomes 1, making 0.360 the smallest base used.
            if (skillstep <= 1)
            {
                skillstep = 1;
            }

            // Example: step 4 reads 0.400, giving 0.400 * 1.5 * 0.5 = 0.3. Step 40 gives 0.830 *
            // 0.75 = 0.6225.
            battleExtraParms.DamageCoefficient = Coefficient[skillstep - 1] * 1.5f * 0.5f;

            // This comes after the damage fields are written, so they are already set when the
            // caster's unit kills itself.
            attacker.mUnit.kill(attacker.mUnit, true, null);
            return 0;            //传说技能
        }
    }
}
