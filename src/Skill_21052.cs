/*
 * Sets up one earth-element attack skill. OnInit runs once: it zeroes the template's anger
 * recovery and stores a matching passive skill in bufSkill. OnHitProcess runs for each hit and
 * fills the BattleExtraParams passed by reference with a physical attack value, a level-scaled
 * damage coefficient and earth element damage.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;


using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill {
    class Skill_21052 : UnitSkill {		// 격음(봉황, 범위, 패시브)
        public GameSkill bufSkill;      // Passive Info

        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

        /// <summary>
        /// Forty entries, rising by 0.006 from 0.350, one per skill level; OnHitProcess reads index
        /// SkillLevel - 1, so only levels 1 to 40 map to an entry.
        /// </summary>
        private float[] Coefficient = new float[] { 0.350f, 0.356f, 0.362f, 0.368f, 0.374f, 0.380f, 0.386f, 0.392f, 0.398f, 0.404f,
                                                    0.410f, 0.416f, 0.422f, 0.428f, 0.434f, 0.440f, 0.446f, 0.452f, 0.458f, 0.464f,
                                                    0.470f, 0.476f, 0.482f, 0.488f, 0.494f, 0.500f, 0.506f, 0.512f, 0.518f, 0.524f,
                                                    0.530f, 0.536f, 0.542f, 0.548f, 0.554f, 0.560f, 0.566f, 0.572f, 0.578f, 0.584f };

        // 스킬 초기화 - 처음 스킬을 구동할 때 한번만 실행됩니다.
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {
            // A null template, or properties that are not ZaldaraSkillProperties, skips the reset
            // and leaves the template's recovery value as it was.
            if (template != null) {
                ZaldaraSkillProperties tsp = template.Properties as ZaldaraSkillProperties;

                if (tsp != null) {
                    tsp.SkillOverAngerRecover = 0;
                }
            }

            if(unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Keeps the first passive whose SkillID is 99999 and stops searching; if nothing
                // matches or the list is null, bufSkill keeps its previous value, which is null on
                // a new instance.
                foreach(GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive) {
                    if( gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }

        public override int SkillID { get { return Skill_21052._SkillID; } }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref ZaldaraCommon.Plugins.BattleExtraParams battleExtraParms) {
            ZaldaraAttackProperties tap = source.Attack.Properties as ZaldaraAttackProperties;

            // Magic attack is zeroed, so this hit is computed only from the physical attack value,
            // which is copied from the attacker's INPROP_HIT property.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.INPROP_HIT);

            // Level 1 gives 0.350 × 0.8 × 2.0 = 0.56; level 40 gives 0.584 × 1.6 = 0.9344.
            battleExtraParms.DamageCoefficient = Coefficient[(gs.SkillLevel - 1)] * 0.8f * 2.0f;

            // tap is used without a null check, so source.Attack.Properties must be a
            // ZaldaraAttackProperties.
            tap.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.EARTH;

            // The value is read from the attacker's INPROP_EARTH_ATK property, not from the
            // hitter.
            int targetRes = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.INPROP_EARTH_ATK);
            battleExtraParms.ElementDamage = targetRes;
            battleExtraParms.ElementDamagePer = -800;

            // The result is always NORMAL; nothing in this method changes the hit outcome.
            return (int)ZaldaraCommon.Plugins.ZaldaraBattle.HITRESULT.NORMAL;
        }

        public static int _SkillID = 21052;
    }
}
