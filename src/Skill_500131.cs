/*
 * Defines a magic-damage skill that also kills its own caster. On hit, it supplies the attacker's
 * MAGATK as magic attack, sets physical attack to zero, sets a step-based damage coefficient, and
 * then calls kill on the attacker's unit. The coefficient is the table value for the ShowStoneID
 * step times 1.5 * 2 = 3. OnInit, run first, sets SkillOverAngerRecover to 0 and keeps the first
 * passive with SkillID 99999 in bufSkill.
 */
using CommonAI.Zone;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    /// <summary>
    /// 毒蝎：【法术】技能的实际攻击力进行放大（随技能的等级提升） 追加一次强制死亡指令（该技能开场发动1次）
    /// </summary>
    class Skill_500131 : UnitSkill
    {
        /// <summary>
        /// 技能标记
        /// </summary>
        public static int _SkillID = 500131;
        /// <summary>
        /// 被动buff
        /// </summary>
        public GameSkill bufSkill;
        /// <summary>
        /// Base value per step, indexed by step - 1. The 40 entries rise by 0.010, from 0.200 to
        /// 0.590.
        /// </summary>
        private float[] Coefficient = new float[]   {
            0.200f,0.210f,0.220f,0.230f,0.240f,0.250f,0.260f,0.270f,0.280f,0.290f,
            0.300f,0.310f,0.320f,0.330f,0.340f,0.350f,0.360f,0.370f,0.380f,0.390f,
            0.400f,0.410f,0.420f,0.430f,0.440f,0.450f,0.460f,0.470f,0.480f,0.490f,
            0.500f,0.510f,0.520f,0.530f,0.540f,0.550f,0.560f,0.570f,0.580f,0.590f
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
            int atk = attacker.MirrorProp.getPropValue(ExtraPropType.MAGATK);//专攻力
            // battleExtraParms is passed by ref, so these writes reach the caller even though the
            // caster dies below.
            battleExtraParms.MagicAtk = atk;
            // PhyAtk is set to 0, so only the magic value is supplied.
            battleExtraParms.PhyAtk = 0;

            int skillstep = attacker.MirrorProp.getPropValue(ExtraPropType.ShowStoneID);//技能阶数
            // Steps at or below 1 become 1, so Coefficient[0] is used.
            if (skillstep <= 1)
            {
                skillstep = 1;
            }

            // Example: step 1 gives 0.200 * 3 = 0.6, and step 40 gives 0.590 * 3 = 1.77.
            battleExtraParms.DamageCoefficient = Coefficient[skillstep - 1] * 1.5f * 2f;

            // This runs after all damage parameters are set. attacker.mUnit is passed both as the
            // unit killed and as the killer.
            attacker.mUnit.kill(attacker.mUnit, true, null);
            return 0;            //传说技能
        }
    }
}
