/*
 * Defines skill 22091, which extends 22090 by raising the multiplier against targets at low HP.
 * Damage uses the attacker's EPT_MyWisdom as physical attack with magic attack zeroed, and a
 * per-level multiplier times 1.6. A random roll can put buff 10005, the condition for skill
 * 22071's bonus path, on the target. OnInit zeroes SkillOverAngerRecover and caches passive 99999
 * in bufSkill.
 */
using System;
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
    class Skill_22091: UnitSkill
    {
        public GameSkill bufSkill;
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Levels 1 to 40, from 0.42 rising 0.01 per level to 0.81.
        /// </summary>
        private float[] Coefficient = new float[] { 0.42f, 0.43f, 0.44f, 0.45f, 0.46f, 0.47f, 0.48f, 0.49f, 0.50f, 0.51f, 0.52f, 0.53f, 0.54f, 0.55f, 0.56f, 0.57f, 0.58f, 0.59f, 0.60f, 0.61f, 0.62f, 0.63f, 0.64f, 0.65f, 0.66f, 0.67f, 0.68f, 0.69f, 0.70f, 0.71f, 0.72f, 0.73f, 0.74f, 0.75f, 0.76f, 0.77f, 0.78f, 0.79f, 0.80f, 0.81f };
        public static int _SkillID = 22091;
        public Skill_22091() : base()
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
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ExtraPropType.EPT_MyWisdom);

            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;
            // Targets at or below 15% HP take a further 1.15 factor, and exactly 15 still
            // qualifies. Example, level 1: 0.42 × 1.6 × 1.15 = 0.7728 instead of 0.672.
            if (hitter.mUnit.CurrentHP_Pct <= 15)
            {
                battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f * 1.15f;
            }

            // A new Random is created on every hit; Next(1, 100) excludes the upper bound, so roll
            // lies in 1 to 99.
            Random ra = new Random();
            int roll = ra.Next(1, 100);
            // Rolls of 75 to 99 pass, 25 of 99 values, independent of the HP check above.
            if (roll >= 75)
            {
                hitter.mUnit.addBuff(10005, attacker.mUnit, false);
            }
            return 0;
        }
    }

}
