/*
 * Defines skill 22081. It deals the same wisdom-based, per-level damage as 22080 and also puts
 * buff 81021 on the target. It then gives the attacker a copy of buff template 51009 with BuffAbs
 * set to 1000 and a lifetime of 5000 ms. The copy is cloned on the first hit and kept in the buf
 * field, so later hits reuse and reconfigure the same template object. OnInit zeroes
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
    class Skill_22081: UnitSkill
    {
        public GameSkill bufSkill;

        /// <summary>
        /// Per-instance cache of the cloned buff template; null until the first hit fills it.
        /// </summary>
        private BuffTemplate buf = null;

        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Levels 1 to 40, from 0.12 rising 0.01 per level; level 1 gives 0.12 × 1.6 = 0.192.
        /// </summary>
        private float[] Coefficient = new float[] { 0.12f, 0.13f, 0.14f, 0.15f, 0.16f, 0.17f, 0.18f, 0.19f, 0.20f, 0.21f, 0.22f, 0.23f, 0.24f, 0.25f, 0.26f, 0.27f, 0.28f, 0.29f, 0.30f, 0.31f, 0.32f, 0.33f, 0.34f, 0.35f, 0.36f, 0.37f, 0.38f, 0.39f, 0.40f, 0.41f, 0.42f, 0.43f, 0.44f, 0.45f, 0.46f, 0.47f, 0.48f, 0.49f, 0.50f, 0.51f };
        public static int _SkillID = 22081;
        public Skill_22081() : base()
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

            // Fetches and clones template 51009 only once per skill instance; every later hit
            // skips this and reuses the cached object.
            if (this.buf == null)
            {
                this.buf = attacker.mUnit.Templates.GetBuff(51009).Clone() as BuffTemplate;
                
            }
            // The cast result is checked here, so a failed cast skips the configuration and
            // registration steps.
            if (this.buf != null)
            {
                ZaldaraBuffProperties p = (this.buf.Properties as ZaldaraBuffProperties);
                // BuffAbs and a 5000 ms lifetime are written again on every hit, then the template
                // is registered with the attacker through RegistSendBuff before it is added below.
                p.BuffAttributes.BuffAbs = 1000;
                this.buf.LifeTimeMS = 5000;
                attacker.RegistSendBuff(this.buf);
            }

            hitter.mUnit.addBuff(81021, attacker.mUnit, false);
            
            // Adds the cached template to the attacker, with the attacker as source, after buff
            // 81021 has gone on the target.
            attacker.mUnit.addBuff(this.buf, attacker.mUnit, false);

            return 0;
        }
    }

}
