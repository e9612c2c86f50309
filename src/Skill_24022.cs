/*
 * A wind-element magic skill. OnInit tunes the skill template once and remembers one of the
 * caster's passive skills. OnHitProcess then runs for each hit and fills the ref BattleExtraParams
 * with the caster's magic attack, a level-scaled coefficient and wind element damage. The same hit
 * also sends two timed buffs copied from template 52006. Both copies are kept in fields: they are
 * built on the first hit and reused on later hits, with their values rewritten each time.
 */
using CommonAI;
using CommonAI.Data;
using CommonAI.IO;
using CommonAI.ZoneLang;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using CommonLang;

using ZaldaraCommon.Plugins;
using ZaldaraCommon.Network;
using ZaldaraCommon.DB;
using ZaldaraCommon.PVP;
using ZaldaraCommon.Registry;
using ZaldaraCommon.Zone;
using ZaldaraCommon.Zone.Level;
using ZaldaraCommon.Lang;
using ZaldaraCommon.BattleCourt;
using ZaldaraCommon.ServerObject;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using SyteVio.DllInit;

namespace SyteVio.CustomSkill
{
    class Skill_24022 : UnitSkill
    {
        public static int _SkillID = 24022;

        /// <summary>
        /// OnInit sets this to the caster's first passive skill whose SkillID is 99999. It stays
        /// null when the caster has no such passive or no passive list.
        /// </summary>
        public GameSkill bufSkill;
        private BuffTemplate buf = null;
        private BuffTemplate buf1 = null;
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Per-level multipliers read as Coefficient[SkillLevel - 1], so the skill level must lie
        /// in 1 to 40; they rise by 0.03 per level, starting at 0.72.
        /// </summary>
        private float[] Coefficient = new float[] { 0.72f, 0.75f, 0.78f, 0.81f, 0.84f, 0.87f, 0.9f, 0.93f, 0.96f, 0.99f, 1.02f, 1.05f, 1.08f, 1.11f, 1.14f, 1.17f, 1.2f, 1.23f, 1.26f, 1.29f, 1.32f, 1.35f, 1.38f, 1.41f, 1.44f, 1.47f, 1.5f, 1.53f, 1.56f, 1.59f, 1.62f, 1.65f, 1.68f, 1.71f, 1.74f, 1.77f, 1.8f, 1.83f, 1.86f, 1.89f};

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties prop = unit.mProp;
                if (prop != null)
                {
                }

            }

            if (template != null)
            {
                ZaldaraSkillProperties prop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }

                if (prop != null)
                {
                    // Zeroes anger recovery on the template's properties; this is skipped when the
                    // properties are not ZaldaraSkillProperties.
                    prop.SkillOverAngerRecover = 0;
                }
            }

            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // The loop stops at the first match, so if several passives have SkillID 99999
                // only the earliest in the list is kept.
                foreach (ZaldaraCommon.Plugins.GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }

        public override int SkillID
        {
            get { return _SkillID; }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs
            , ref BattleExtraParams battleExtraParms)
        {
            // Magic attack is the caster's final value unscaled, and physical attack is set to 0;
            // all level scaling goes through DamageCoefficient instead.
            battleExtraParms.MagicAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.FinalPremiumMagicAttack);
            battleExtraParms.PhyAtk = 0;

            // Level 1 gives 0.72 × 1.5 = 1.08; level 40 gives 1.89 × 1.5 = 2.835.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.5f;
            ZaldaraAttackProperties prop = source.Attack.Properties as ZaldaraAttackProperties;
            // Casting with "as" gives null for a non-Zaldara attack, so the next line would throw;
            // the attack must carry ZaldaraAttackProperties.
            prop.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.ZALDARA_ATTACK_ELEMENT_WIND;
            // The caster's WindAttack stat becomes the hit's element damage, paired below with a
            // fixed ElementDamagePer of -600.
            int ElementDamage = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.WindAttack);
            battleExtraParms.ElementDamage = ElementDamage;
            battleExtraParms.ElementDamagePer = -600;
            // The buff object is built on the first hit and kept in the field; later hits reuse it
            // and only rewrite its values.
            if (buf == null)
            {
                buf = attacker.mUnit.Templates.GetBuff(52006).Clone() as BuffTemplate;
            }
            if (buf != null)
            {
                ZaldaraBuffProperties Buffprop = buf.Properties as ZaldaraBuffProperties;

                // Before each send, BuffPer is set to -100 and the lifetime to 5000 ms, and the
                // buff is then registered on the attacker through RegistSendBuff.
                Buffprop.BuffAttributes.BuffPer = -100;
                buf.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf);
            }

            // buf1 is a separate object from its own GetBuff(52006) clone and goes through the
            // same steps with identical values.
            if (buf1 == null)
            {
                buf1 = attacker.mUnit.Templates.GetBuff(52006).Clone() as BuffTemplate;
            }
            if (buf1 != null)
            {
                ZaldaraBuffProperties Buffprop = buf1.Properties as ZaldaraBuffProperties;

                Buffprop.BuffAttributes.BuffPer = -100;
                buf1.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf1);
            }
            // Returns 0 on every hit; the results travel back through the ref parameter.
            return 0;
        }
    }
}
