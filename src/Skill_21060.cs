/*
 * Sets up one earth-element attack skill. OnInit runs once: it zeroes the template's anger
 * recovery and remembers a passive skill from the unit. OnHitProcess then fills the
 * BattleExtraParams passed by reference on each hit with physical attack, a coefficient taken from
 * a per-level table, and earth element damage at an element percentage of -650.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;


using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill {
    class Skill_21060 : UnitSkill {		// 격음(봉황, 전기)
        public GameSkill bufSkill;      // Passive Info

        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

        /// <summary>
        /// Forty entries, rising by 0.010 from 0.670 to 1.060; the entry for level L is at index L
        /// - 1, so the valid levels are 1 to 40.
        /// </summary>
        private float[] Coefficient = new float[] { 0.670f, 0.680f, 0.690f, 0.700f, 0.710f, 0.720f, 0.730f, 0.740f, 0.750f, 0.760f,
                                                    0.770f, 0.780f, 0.790f, 0.800f, 0.810f, 0.820f, 0.830f, 0.840f, 0.850f, 0.860f,
                                                    0.870f, 0.880f, 0.890f, 0.900f, 0.910f, 0.920f, 0.930f, 0.940f, 0.950f, 0.960f,
                                                    0.970f, 0.980f, 0.990f, 1.000f, 1.010f, 1.020f, 1.030f, 1.040f, 1.050f, 1.060f };


        // 스킬 초기화 - 처음 스킬을 구동할 때 한번만 실행됩니다.
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {
            // The reset runs only when there is a template and its properties cast to
            // ZaldaraSkillProperties; otherwise the template is left unchanged.
            if (template != null) {
                ZaldaraSkillProperties tsp = template.Properties as ZaldaraSkillProperties;

                if (tsp != null) {
                    tsp.SkillOverAngerRecover = 0;
                }
            }

            if (unit.mProp.ServerData.Skills.UnitPassive != null) {
                // The scan stops at the first passive with SkillID 99999; with no match or a null
                // list, bufSkill is left as it was.
                foreach (GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive) {
                    if (gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }

        public override int SkillID { get { return Skill_21060._SkillID; } }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref ZaldaraCommon.Plugins.BattleExtraParams battleExtraParms) {
            ZaldaraAttackProperties tap = source.Attack.Properties as ZaldaraAttackProperties;

            // Magic attack is cleared so the damage rests on the attacker's INPROP_HIT value
            // alone.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.INPROP_HIT);

            // Level 1: 0.670 × 0.8 × 2.0 = 1.072; level 40: 1.060 × 1.6 = 1.696.
            battleExtraParms.DamageCoefficient = Coefficient[(gs.SkillLevel - 1)] * 0.8f * 2.0f;

            // tap is dereferenced directly, so the attack's properties must be
            // ZaldaraAttackProperties.
            tap.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.EARTH;

            // The element damage is taken from the attacker's own INPROP_EARTH_ATK value; the
            // hitter is not consulted.
            int targetRes = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.INPROP_EARTH_ATK);
            battleExtraParms.ElementDamage = targetRes;
            battleExtraParms.ElementDamagePer = -650;
            // NORMAL is returned unconditionally.
            return (int)ZaldaraCommon.Plugins.ZaldaraBattle.HITRESULT.NORMAL;
        }

        public static int _SkillID = 21060;
    }
}
