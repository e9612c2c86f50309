/*
 * Defines skill 22032. Each hit scales damage by a per-level multiplier. It also writes a flat
 * per-level attack bonus, added to the attacker's EPT_MyWisdom value, into the attack's
 * properties. It sets a kill-recovery HP amount from the attacker's current HP, and it can end the
 * target outright when the target carries buff 52012. OnInit zeroes the template's
 * SkillOverAngerRecover and caches the unit's passive skill 99999 in bufSkill. Both per-level
 * tables have five entries, so only skill levels 1 to 5 map to values.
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
    class Skill_22032: UnitSkill
    {
        public GameSkill bufSkill;
        /// <summary>
        /// Flat attack bonus per level, indexed by SkillLevel - 1, so level 2 adds 20.
        /// </summary>
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50 };
        /// <summary>
        /// Damage multiplier per level, indexed the same way as SkillDamage; level 5 gives 1.33.
        /// </summary>
        private float[] Coefficient = new float[] { 0.70f, 0.93f, 1.08f, 1.23f, 1.33f };
        public static int _SkillID = 22032;
        public Skill_22032() : base()
        {

        }

        /// <summary>
        /// Writes through template.Properties, so the change lands on the properties object the
        /// template refers to; the passive scan then fills bufSkill.
        /// </summary>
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
            // Keeps the first passive whose SkillID is 99999; if none matches, bufSkill keeps its
            // earlier value, which is null on a fresh instance.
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
            ZaldaraAttackProperties attackprop = (source.Attack.Properties as ZaldaraAttackProperties);
            // Level 1 maps to index 0; a level above 5 has no entry in either five-entry table.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1];
            // Example: level 2 with wisdom 100 gives SkillAtk 20 + 100 = 120, written into the
            // attack's properties rather than into battleExtraParms.
            attackprop.AttackSkillAttributes.SkillAtk = SkillDamage[gs.SkillLevel - 1] + damage;
            //恢复
            int attackerHP = attacker.mUnit.CurrentHP;
            // Six percent of the attacker's current HP, truncated by the int cast: 5000 HP gives
            // 300.
            battleExtraParms.KillRecoverHP = (int)(0.06f * attackerHP);
            //数据共享
            InstanceUnit.BuffState lifeshareState = attacker.mUnit.GetBuffByID(51004);
            if (lifeshareState != null)
            {
                // Buff 51004 on the attacker replaces the 6% value with 12% rather than adding to
                // it: 5000 HP gives 600.
                int lifeshareHP = attacker.mUnit.CurrentHP;
                battleExtraParms.KillRecoverHP = (int)(0.12f * lifeshareHP);
            }
            //约定
            InstanceUnit.BuffState agreementState = hitter.mUnit.GetBuffByID(52012);
            if (agreementState != null)
            {
                // Buff 52012 on the target sets its HP straight to 0 and gives the attacker buff
                // 81006, whatever damage was computed above.
                hitter.mUnit.CurrentHP = 0;
                attacker.mUnit.addBuff(81006, attacker.mUnit, false);
            }
            // Returns 0 on every path; all effects go through battleExtraParms, the attack
            // properties and the two units.
            return 0;
        }
    }

}
