/*
 * Defines a skill that scales the hit's damage coefficient by step and also adds a buff cloned
 * from template 52004 to the hit unit. The buff's duration is derived from the attacker's SPD and
 * the target's SPDDEF. The step from ShowStoneID picks a table value, which is multiplied by 0.75.
 * OnInit runs first, zeroing SkillOverAngerRecover and storing the first passive with SkillID
 * 99999 in bufSkill. The buff template is cloned once into buf, and its lifetime is rewritten on
 * every hit.
 */
using CommonAI.Zone;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using SyteVio.DllInit;

namespace SyteVio.CustomSkill
{
    /// <summary>
    /// 飞针：技能的实际攻击力提升（随技能的等级提升）。并附带一次减速（该技能开场发动1次）
    /// </summary>
    class Skill_500121 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill
    {
        /// <summary>
        /// 技能标记
        /// </summary>
        public static int _SkillID = 500121;
        /// <summary>
        /// 被动buff
        /// </summary>
        public GameSkill bufSkill;
        /// <summary>
        /// Clone of template 52004, made on the first hit and reused afterwards. Its LifeTimeMS is
        /// overwritten each time.
        /// </summary>
        CommonAI.Zone.BuffTemplate buf = null;
        /// <summary>
        /// Base value per step, indexed by step - 1. The values run from 0.300 to 0.690 in steps of
        /// 0.010.
        /// </summary>
        private float[] Coefficient = new float[] {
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
            // The step comes from the attacker's ShowStoneID mirror property.
            int skillstep = attacker.MirrorProp.getPropValue(ExtraPropType.ShowStoneID);//技能阶数
            // The step is raised to at least 1, so Coefficient[0] is the floor.
            if (skillstep <= 1)
            {
                skillstep = 1;
            }

            // Example: step 21 reads 0.500, giving 0.500 * 0.75 = 0.375.
            battleExtraParms.DamageCoefficient = Coefficient[skillstep - 1] * 1.5f * 0.5f;

            if (buf == null)
            {
                // GetBuff and Clone run only while buf is still null.
                buf = attacker.mUnit.Templates.GetBuff(52004).Clone() as CommonAI.Zone.BuffTemplate;
            }
            if (buf != null)
            {
                int myspeed = attacker.MirrorProp.getPropValue(ExtraPropType.SPD);//速度
                int hitspeed = hitter.MirrorProp.getPropValue(ExtraPropType.SPDDEF);//速度
                // A base of 1000 ms is passed to CustomSkillInit.Speedupdate together with both
                // speed values. The value it returns becomes the lifetime.
                int freezetime = 1000;
                buf.LifeTimeMS = CustomSkillInit.Speedupdate(myspeed, hitspeed, freezetime);//刷新buff时间
                // The buff is registered with the attacker before it is added to the hit unit
                // below.
                attacker.RegistSendBuff(buf);
            }
            // The hit unit receives the buff, and the attacker's unit is its source.
            hitter.mUnit.addBuff(buf, attacker.mUnit);
            return 0;            //传说技能
        }
    }
}
