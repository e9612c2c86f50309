/*
 * Defines skill 22071, an ice-element hit. Like its sibling skills, it uses the attacker's
 * EPT_MyWisdom as physical attack and a 40-entry per-level multiplier times 1.6. Its extra effect
 * needs buff 10005 to be on the target already. When the hit also comes from spell template
 * 220711, the multiplier switches to the higher CoefficientT table and 30 MP moves from the target
 * to the attacker. Within this code, buff 10005 is applied by skills 22072, 22090 and 22091, so
 * one of them, or another source of that buff, must have hit the target first. OnInit zeroes
 * SkillOverAngerRecover and caches passive 99999 in bufSkill.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using CommonAI.Zone.Item;
using CommonAI.Zone.Space;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Effectors;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Spells;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Spells.Searcher;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Triggers;

namespace SyteVio.CustomSkill
{
    class Skill_22071: UnitSkill
    {
        public GameSkill bufSkill;
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Default multiplier for levels 1 to 40, from 0.30 rising 0.015 per level.
        /// </summary>
        private float[] Coefficient = new float[] { 0.30f, 0.315f, 0.33f, 0.345f, 0.36f, 0.375f, 0.39f, 0.405f, 0.42f, 0.435f, 0.45f, 0.465f, 0.48f, 0.495f, 0.51f, 0.525f, 0.54f, 0.555f, 0.57f, 0.585f, 0.6f, 0.615f, 0.63f, 0.645f, 0.66f, 0.675f, 0.69f, 0.705f, 0.72f, 0.735f, 0.75f, 0.765f, 0.78f, 0.795f, 0.81f, 0.825f, 0.84f, 0.855f, 0.87f, 0.885f };
        /// <summary>
        /// Multiplier for qualifying hits from spell 220711 on a target with buff 10005, from 0.50
        /// rising 0.01 per level.
        /// </summary>
        private float[] CoefficientT = new float[] { 0.50f, 0.51f, 0.52f, 0.53f, 0.54f, 0.55f, 0.56f, 0.57f, 0.58f, 0.59f, 0.60f, 0.61f, 0.62f, 0.63f, 0.64f, 0.65f, 0.66f, 0.67f, 0.68f, 0.69f, 0.70f, 0.71f, 0.72f, 0.73f, 0.74f, 0.75f, 0.76f, 0.77f, 0.78f, 0.79f, 0.80f, 0.81f, 0.82f, 0.83f, 0.84f, 0.85f, 0.86f, 0.87f, 0.88f, 0.89f };
        public static int _SkillID = 22071;
        public Skill_22071() : base()
        {

        }

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var unitProp = unit.mProp
                    ;
            }
            if (template != null)
            {
                var attr = (template.Properties as ZaldaraSkillProperties);
                if (info != null)
                {
                }

                if (attr != null)
                {
                    attr.SkillOverAngerRecover = 0;
                }
            }
            // Stores the first passive with SkillID 99999; with no match, bufSkill is left as it
            // was.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var skill in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skill.SkillID == 99999)
                    {
                        this.bufSkill = skill;
                        break;
                    }
                }
            }
            return;
        }
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int damage = 1;
            damage = attacker.MirrorProp.getPropValue(ExtraPropType.EPT_MyWisdom);

            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = damage;

            // Example: level 10 gives 0.435 × 1.6 = 0.696, the value kept whenever the buff or
            // spell check below fails.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;

            ZaldaraAttackProperties attackDongProp = (source.Attack.Properties as ZaldaraAttackProperties);
            // Marks the attack as ice by writing into source.Attack's properties.
            attackDongProp.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.ET_Ice;
            int magicMDmg = attacker.MirrorProp.getPropValue(ExtraPropType.EPT_MagicMDmg);
            battleExtraParms.ElementDamage = magicMDmg;
            // Element damage is the attacker's EPT_MagicMDmg, with ElementDamagePer fixed at -800
            // at every level.
            battleExtraParms.ElementDamagePer = -800;

            // Without buff 10005 on the target, the default multiplier stands and no MP moves.
            InstanceUnit.BuffState buffState = hitter.mUnit.GetBuffByID(10005);

            if (buffState != null)
            {

                if (source.FromSpell != null)
                {
                    SpellTemplate spe = source.FromSpell;
                    // All three checks must pass: the buff is present, the hit comes from a spell,
                    // and that spell's template is 220711.
                    if (spe.TemplateID == 220711)
                    {
                        if (gs != null)
                        {
                            // Example: level 10 gives 0.59 × 1.6 = 0.944 in place of 0.696.
                            battleExtraParms.DamageCoefficient = CoefficientT[gs.SkillLevel - 1] * 1.6f;
                            // Moves a fixed 30 MP per qualifying hit with no bound in this code. A
                            // target at 20 MP is assigned 20 - 30 = -10, and the attacker still
                            // gains the full 30.
                            hitter.mUnit.CurrentMP = hitter.mUnit.CurrentMP - 30;
                            attacker.mUnit.CurrentMP = attacker.mUnit.CurrentMP + 30;
                        }
                    }
                }
            }

            return 0;
        }
    }

}
