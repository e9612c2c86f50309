/*
 * On each hit, sets the caster's final magic attack with a level-scaled damage coefficient. It
 * then gives the target a buff cloned from template 52003, whose lifetime is worked out per hit
 * from the caster's FinalActiveProb and the target's FinalDefenses. The clone is built on the
 * first hit and reused after that. OnInit runs before any hit; it zeroes the template's anger
 * recovery and records the caster's 99999 passive.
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
    class Skill_24041 : UnitSkill
    {
        public static int _SkillID = 24041;

        /// <summary>
        /// The caster's first passive with SkillID 99999, found in OnInit; null when there is none.
        /// </summary>
        public GameSkill bufSkill;
        private BuffTemplate buf = null;
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Indexed by SkillLevel - 1, so levels 1 to 40 map to 0.5 through 1.67 in steps of 0.03.
        /// </summary>
        private float[] Coefficient = new float[] { 0.5f, 0.53f, 0.56f, 0.59f, 0.62f, 0.65f, 0.68f, 0.71f, 0.74f, 0.77f, 0.8f, 0.83f, 0.86f, 0.89f, 0.92f, 0.95f, 0.98f, 1.01f, 1.04f, 1.07f, 1.1f, 1.13f, 1.16f, 1.19f, 1.22f, 1.25f, 1.28f, 1.31f, 1.34f, 1.37f, 1.4f, 1.43f, 1.46f, 1.49f, 1.52f, 1.55f, 1.58f, 1.61f, 1.64f, 1.67f};
        private float[] hpper = new float[] { 0.15f, 0.2f, 0.25f, 0.3f, 0.35f };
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
                    prop.SkillOverAngerRecover = 0;
                }
            }

            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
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
            int Magicatk = 1;
            Magicatk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.FinalPremiumMagicAttack);
            battleExtraParms.MagicAtk = Magicatk;
            battleExtraParms.PhyAtk = 0;
             
            // Only the coefficient carries the level; for example, level 21 gives 1.1 × 1.5 =
            // 1.65.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1]* 1.5f;
            
            if (buf == null)
            {
                buf = attacker.mUnit.Templates.GetBuff(52003).Clone() as BuffTemplate;
            }
            // Because the same object is reused, each hit overwrites the lifetime left by the
            // previous hit before the buff is sent again.
            if (buf != null)
            {
                int ap1 = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.FinalActiveProb);
                int hpt1 = hitter.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.FinalDefenses);
                int dizzy_time = 1500;
                // The 1500 ms base goes into the helper together with both stats, and its result
                // becomes the lifetime in milliseconds.
                buf.LifeTimeMS = DllInit.CustomSkillInit.Dizzyupdate(ap1, hpt1, dizzy_time);

                attacker.RegistSendBuff(buf);
            }
            // Passes the cloned template itself rather than an ID, so the target gets the lifetime
            // just computed for this attacker and target pair.
            hitter.mUnit.addBuff(buf, attacker.mUnit,false);
            return 0;
        }
    }
}
