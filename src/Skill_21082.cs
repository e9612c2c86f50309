/*
 * Sets up one attack skill that, on each hit, applies two cloned buff templates to the unit that
 * was hit. The buff templates are fetched and cloned on the first hit and stored in the buf1 and
 * buf2 fields. Every hit reuses those same clone objects and sets their BuffPer and lifetime again
 * before sending them. OnInit runs once, clearing the template's anger recovery and remembering a
 * passive skill.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;


using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill {
    class Skill_21082 : UnitSkill {		// 격음 - 풍(봉황)
        public GameSkill bufSkill;      // Passive Info

        /// <summary>
        /// Cached per skill instance: once assigned, these same clone objects are reconfigured and
        /// applied on every later hit.
        /// </summary>
        BuffTemplate buf1 = null;
        BuffTemplate buf2 = null;

        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50 };

        /// <summary>
        /// Forty per-level coefficients from 0.400 to 1.570 in steps of 0.030, read at index
        /// SkillLevel - 1.
        /// </summary>
        private float[] Coefficient = new float[] { 0.400f, 0.430f, 0.460f, 0.490f, 0.520f, 0.550f, 0.580f, 0.610f, 0.640f, 0.670f,
                                                    0.700f, 0.730f, 0.760f, 0.790f, 0.820f, 0.850f, 0.880f, 0.910f, 0.940f, 0.970f,
                                                    1.000f, 1.030f, 1.060f, 1.090f, 1.120f, 1.150f, 1.180f, 1.210f, 1.240f, 1.270f,
                                                    1.300f, 1.330f, 1.360f, 1.390f, 1.420f, 1.450f, 1.480f, 1.510f, 1.540f, 1.570f };

        // 스킬 초기화 - 처음 스킬을 구동할 때 한번만 실행됩니다.
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {
            // Only a non-null template whose properties cast to ZaldaraSkillProperties gets its
            // anger recovery set to 0.
            if (template != null) {
                ZaldaraSkillProperties tsp = template.Properties as ZaldaraSkillProperties;

                if (tsp != null) {
                    tsp.SkillOverAngerRecover = 0;
                }
            }

            if(unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // The first passive with SkillID 99999 wins; a null list or no match leaves
                // bufSkill unchanged.
                foreach(GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive) {
                    if( gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }

        public override int SkillID { get { return Skill_21082._SkillID; } }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref ZaldaraCommon.Plugins.BattleExtraParams battleExtraParms) {
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.INPROP_HIT);
            // Magic attack is zeroed; level 1 gives 0.400 × 0.8 × 2.0 = 0.64 and level 40 gives
            // 2.512.
            battleExtraParms.DamageCoefficient = Coefficient[(gs.SkillLevel - 1)] * 0.8f * 2.0f;

            
            // Template 52016 is cloned only on the first hit, so later changes to the fields below
            // affect this instance's copy, not the shared template.
            if( buf1 == null)
            {
                buf1 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(52016).Clone();
            }

            if( buf1 != null )
            {
                // The cast result is used without a null check, so the clone's properties must be
                // ZaldaraBuffProperties.
                ZaldaraBuffProperties tap2 = buf1.Properties as ZaldaraBuffProperties;
                // BuffPer and LifeTimeMS are set again on every hit, to -100 and 5000, before the
                // buff is registered with RegistSendBuff.
                tap2.BuffAttributes.BuffPer = -100;
                buf1.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf1);
            }
            

            if( buf2 == null)
            {
                // Template 52017 is cloned once, on the first hit, and configured the same way as
                // buf1.
                buf2 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(52017).Clone();
            }

            if( buf2 != null)
            {
                ZaldaraBuffProperties tap3 = buf2.Properties as ZaldaraBuffProperties;
                tap3.BuffAttributes.BuffPer = -100;
                buf2.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf2);
            }

            // Both buffs go onto the hitter, with the attacker as their source unit, after they
            // have been configured and registered.
            hitter.mUnit.addBuff(buf1, attacker.mUnit, false);
            hitter.mUnit.addBuff(buf2, attacker.mUnit, false);
            return (int)ZaldaraCommon.Plugins.ZaldaraBattle.HITRESULT.NORMAL;
        }

        public static int _SkillID = 21082;
    }
}
