/*
 * Defines a skill that sets only the hit's damage coefficient. The attacker's ShowStoneID step
 * picks a table value, which is then scaled by 1.5 * 0.5 = 0.75. MagicAtk and PhyAtk keep whatever
 * values the caller supplied. OnInit beforehand sets SkillOverAngerRecover to 0 and keeps the
 * first passive with SkillID 99999 in bufSkill.
 */
using CommonAI.Zone;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    /// <summary>
    /// 俊背：【法术】技能的实际攻击力提升（随技能的等级提升）
    /// </summary>
    class Skill_500111 : UnitSkill
    {
        /// <summary>
        /// 技能标记
        /// </summary>
        public static int _SkillID = 500111;
        /// <summary>
        /// 被动buff
        /// </summary>
        public GameSkill bufSkill;
        /// <summary>
        /// Base value per step, indexed by step - 1. The 40 entries rise by 0.010, from 0.300 to
        /// 0.690.
        /// </summary>
        private float[] Coefficient = new float[]   {
            0.300f,0.310f,0.320f,0.330f,0.340f,0.350f,0.360f,0.370f,0.380f,0.390f,
            0.400f,0.410f,0.420f,0.430f,0.440f,0.450f,0.460f,0.470f,0.480f,0.490f,
            0.500f,0.510f,0.520f,0.530f,0.540f,0.550f,0.560f,0.570f,0.580f,0.590f,
            0.600f,0.610f,0.620f,0.630f,0.640f,0.650f,0.660f,0.670f,0.680f,0.690f
};
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref CommonAI.Zone.SkillTemplate template)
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
                // Walks the passives in order and keeps the first whose SkillID is 99999.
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
            // The step comes from the attacker's ShowStoneID, not from gs.SkillLevel.
            int skillstep = attacker.MirrorProp.getPropValue(ExtraPropType.ShowStoneID);//技能阶数
            // Steps at or below 1 become 1, which makes 0.300 the lowest base used.
            if (skillstep <= 1)
            {
                skillstep = 1;
            }

            // Example: step 11 reads 0.400, giving 0.400 * 1.5 * 0.5 = 0.3. Step 40 gives 0.690 *
            // 0.75 = 0.5175.
            battleExtraParms.DamageCoefficient = Coefficient[skillstep - 1] * 1.5f * 0.5f;
            // The method always returns 0. Its result is carried in DamageCoefficient.
            return 0;            //传说技能
        }
    }
}
