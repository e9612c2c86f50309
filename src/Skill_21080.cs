/*
 * Sets up one attack skill that also applies buff 10028 to each unit it hits. OnInit runs once,
 * clearing the template's anger recovery and caching a passive skill. OnHitProcess sets physical
 * attack and a level-scaled coefficient in the BattleExtraParams passed by reference. Unlike the
 * earth variants, it leaves the element fields alone.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;


using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill {
    class Skill_21080 : UnitSkill {		// 격음 - 풍(봉황)
        public GameSkill bufSkill;      // Passive Info

        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50 };

        /// <summary>
        /// Forty entries rising by 0.030 from 0.400 to 1.570, one per skill level from 1 to 40.
        /// </summary>
        private float[] Coefficient = new float[] { 0.400f, 0.430f, 0.460f, 0.490f, 0.520f, 0.550f, 0.580f, 0.610f, 0.640f, 0.670f,
                                                    0.700f, 0.730f, 0.760f, 0.790f, 0.820f, 0.850f, 0.880f, 0.910f, 0.940f, 0.970f,
                                                    1.000f, 1.030f, 1.060f, 1.090f, 1.120f, 1.150f, 1.180f, 1.210f, 1.240f, 1.270f,
                                                    1.300f, 1.330f, 1.360f, 1.390f, 1.420f, 1.450f, 1.480f, 1.510f, 1.540f, 1.570f };
                                                    
        // 스킬 초기화 - 처음 스킬을 구동할 때 한번만 실행됩니다.
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {
            // A missing template, or properties of another type, skips the anger recovery reset.
            if (template != null) {
                ZaldaraSkillProperties tsp = template.Properties as ZaldaraSkillProperties;

                if (tsp != null) {
                    tsp.SkillOverAngerRecover = 0;
                }
            }

            if(unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // The first passive with SkillID 99999 is stored and the loop ends; with no match
                // or a null list, bufSkill stays as it was.
                foreach(GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive) {
                    if( gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }

        public override int SkillID { get { return Skill_21080._SkillID; } }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref ZaldaraCommon.Plugins.BattleExtraParams battleExtraParms) {
            // Magic attack is cleared, so only the attacker's INPROP_HIT value feeds the damage.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.INPROP_HIT);
            // Level 1: 0.400 × 0.8 × 2.0 = 0.64; level 40: 1.570 × 1.6 = 2.512.
            battleExtraParms.DamageCoefficient = Coefficient[(gs.SkillLevel - 1)] * 0.8f * 2.0f;

            // Buff 10028 is applied to the hitter, with the attacker passed as its source unit, on
            // every hit.
            hitter.mUnit.addBuff(10028, attacker.mUnit, false);
            // The hit result is always NORMAL.
            return (int)ZaldaraCommon.Plugins.ZaldaraBattle.HITRESULT.NORMAL;
        }

        public static int _SkillID = 21080;
    }
}
