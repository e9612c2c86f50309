/*
 * Defines a healing skill. On hit, it restores to the hit unit a share of that unit's max HP plus
 * 10, and the share grows with the attacker's ShowStoneID step. Ghost units, and units that carry
 * buff 10053, return early and get no heal. OnInit, run beforehand, sets SkillOverAngerRecover to
 * 0 and stores the first passive with SkillID 99999 in bufSkill. battleExtraParms is never
 * written, so the heal is the only effect.
 */
using CommonAI.Zone;
using static CommonAI.Zone.Instance.InstanceUnit;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    /// <summary>
    /// 卷毛：按最大生命的比例为目标回复生命（随技能阶数提升）；对鬼魂及免疫状态无效
    /// </summary>
    class Skill_400091 : UnitSkill
    {
        /// <summary>
        /// 技能标记
        /// </summary>
        public static int _SkillID = 400091;
        /// <summary>
        /// 被动buff
        /// </summary>
        public GameSkill bufSkill;
        /// <summary>
        /// Heal fraction of max HP per step, indexed by step - 1. The 40 entries rise by 0.002,
        /// from 0.020 to 0.098.
        /// </summary>
        private float[] Coefficient = new float[]   {
            0.020f,0.022f,0.024f,0.026f,0.028f,0.030f,0.032f,0.034f,0.036f,0.038f,
            0.040f,0.042f,0.044f,0.046f,0.048f,0.050f,0.052f,0.054f,0.056f,0.058f,
            0.060f,0.062f,0.064f,0.066f,0.068f,0.070f,0.072f,0.074f,0.076f,0.078f,
            0.080f,0.082f,0.084f,0.086f,0.088f,0.090f,0.092f,0.094f,0.096f,0.098f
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
            //按最大生命比例为目标回复生命，对鬼魂无效
            if (hitter.mUnit.Info.UType == UnitInfo.UnitType.Ghost)
            {
                return 0;
            }

            // A non-null state for buff ID 10053 on the target ends the hit with no heal.
            BuffState buf= hitter.mUnit.GetBuffByID(10053);//入魔近视免疫
            if( buf != null ){ return 0; }                  //增加免疫技能效果

            int maxHp = hitter.mUnit.MaxHP;

            // The step comes from the attacker's ShowStoneID mirror property, not from
            // gs.SkillLevel.
            int skillstep = attacker.MirrorProp.getPropValue(ExtraPropType.ShowStoneID);//技能阶数
            // A step of 1, 0 or any negative value becomes 1, so the lowest step reads
            // Coefficient[0].
            if (skillstep <= 1)
            {
                skillstep = 1;
            }

            // Example: at step 5 with maxHp 20000, the result is 0.028 * 20000 = 560.
            float coAtk = Coefficient[skillstep-1] * maxHp;
            // The product is truncated to int before the flat 10 is added, so 560 becomes a 570 HP
            // heal credited to the attacker's unit.
            hitter.mUnit.AddHP((int)coAtk + 10, attacker.mUnit);//对单次人物进行治疗

            return 0;
        }
    }
}
