/*
 * Unit skill whose hit handler makes each hit purely physical, using a per-level coefficient from
 * a 30-entry table times 1.6. It also reports the hit with 10000 to the hit unit's hate system on
 * the attacker's behalf and adds buff 30089 on the attacker. Initialization zeroes over-anger
 * recovery and caches passive skill 99999.
 */
using CommonAI.Zone.Formula;
using CommonAI.Zone;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon;
using CommonLang;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Buffs;
namespace SyteVio.CustomSkill
{
    //尖刺带来灾祸的术刺
    internal class Skill_400167 : UnitSkill
    {
        public static int _SkillID = 400167;
        public GameSkill bufSkill;
          private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Coefficient rises from 0.50 at index 0 to 1.37 at index 29, in steps of 0.03, with one
        /// entry per skill level.
        /// </summary>
        private float[] Coefficient = new float[] { 
                0.50f, 0.53f, 0.56f, 0.59f, 0.62f, 0.65f, 0.68f, 0.71f, 0.74f, 0.77f, 0.80f, 0.83f, 0.86f, 0.89f, 0.92f, 0.95f, 0.98f, 1.01f, 1.04f, 1.07f, 1.10f, 1.13f, 1.16f, 1.19f, 1.22f, 1.25f, 1.28f, 1.31f, 1.34f, 1.37f };
        private int[] defper = new int[] { 100, 150, 200, 250, 300 };
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (null != unit)
            {
                ZaldaraUnitProperties t_prop = unit.mProp;
                if (null != t_prop)
                {

                }
            }
            if (null != template)
            {
                // A different properties type makes this as cast return null, so the override is
                // skipped.
                ZaldaraSkillProperties skillprop = template.Properties as ZaldaraSkillProperties;
               
                if (info != null)
                {

                }
                if (null != skillprop)
                {

                    skillprop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill key in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (key.SkillID == 99999)
                    {
                        bufSkill = key;
                        break;
                    }
                }
            }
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
   
              int PhyAtk = 1;
                        PhyAtk = attacker.MirrorProp.getPropValue(ExtraPropType.PhysicsAttack);
                        battleExtraParms.MagicAtk = 0;
                        battleExtraParms.PhyAtk = PhyAtk;
                        // The index is SkillLevel - 1: level 1 gives 0.50 × 1.6 = 0.8 and level 30
                        // gives 1.37 × 1.6 ≈ 2.19; a level outside 1 to 30 throws
                        // IndexOutOfRangeException.
                        battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1]*1.6f;
                        hitter.GetHateSystem().OnHitted(attacker.mUnit, source,1*10000);
                        // The buff goes on the attacker's unit with the hit unit as the second
                        // argument, and it is added after the hate call.
                        attacker.mUnit.addBuff(30089, hitter.mUnit, false);
            return 0;
        }
    }
}
