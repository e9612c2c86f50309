/*
 * Deals physical damage at 1.6 times a level coefficient and applies buff 52004 to the target. The
 * buff's duration comes from CustomSkillInit.Speedupdate, which receives the attacker's Speed, the
 * target's SpeedResist and a base of 3000 ms. The buff template is cloned once into a field and
 * then reused, with its lifetime recomputed on every hit.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using CommonAI.Zone.Utility;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Properties;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using static ZaldaraCommon.Plugins.ExtraPropList;
using CommonAI.Plugins;
using SyteVio.DllInit;

/// <summary>
/// skill 22012
/// </summary>
namespace SyteVio.CustomSkill
{
    class Skill_22012 : UnitSkill
    {

        public static int _SkillID = 22012;
        public GameSkill bufSkill;
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };//5
        //3.3.0版本技能伤害变更
        private float[] Coefficient = new float[] { 0.2f, 0.23f, 0.26f, 0.29f, 0.32f, 0.35f, 0.38f, 0.41f, 0.44f, 0.47f
                                                      , 0.5f, 0.53f, 0.56f, 0.59f, 0.62f, 0.65f, 0.68f, 0.71f, 0.74f, 0.77f
                                                      , 0.8f, 0.83f, 0.86f, 0.89f, 0.92f, 0.95f, 0.98f, 1.01f, 1.04f, 1.07f,
                                                          1.1f, 1.13f, 1.16f, 1.19f, 1.22f, 1.25f, 1.28f, 1.31f, 1.34f, 1.37f
                                                    };
        /// <summary>
        /// Cached clone of buff 52004. It is null until the first hit and keeps the same object
        /// after that.
        /// </summary>
        BuffTemplate buf = null;
        /// <summary>
        /// Clears SkillOverAngerRecover for ZaldaraSkillProperties templates and stores the first
        /// passive with SkillID 99999 in bufSkill.
        /// </summary>
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var prop = unit.mProp;
                if (prop != null)
                {
                }
            }

            if (template != null)
            {
                var sprop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (sprop != null)
                {
                    sprop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var bs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (bs.SkillID == 99999)
                    {
                        bufSkill = bs;
                        break;
                    }
                }
            }

        }
        #region ISkill 成员
        public override int SkillID
        {
            get { return _SkillID; }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int ATK = 1;
            ATK = attacker.MirrorProp.getPropValue(ExtraPropType.Attack);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = ATK;
            // Example: level 1 gives 0.2 * 1.6 = 0.32, and level 40 gives 1.37 * 1.6 = 2.192.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;

            //4，搞一个Buff
            if (buf == null)
            {
                buf = (BuffTemplate)attacker.mUnit.Templates.GetBuff(52004).Clone();//昏迷控制
            }
            if (buf != null)
            {
                int speed_atk = attacker.MirrorProp.getPropValue(ExtraPropType.Speed);
                int speed_hit = hitter.MirrorProp.getPropValue(ExtraPropType.SpeedResist);
                // Base lifetime in milliseconds, passed to Speedupdate together with both speed
                // values.
                int basespeed = 3000;
                // Recomputed on each hit, because the attacker's and target's speed values may
                // differ from one hit to the next.
                buf.LifeTimeMS = CustomSkillInit.Speedupdate(speed_atk, speed_hit, basespeed);
                attacker.RegistSendBuff(buf);

            }
            // Added to the hitter, not the attacker, with the attacker's unit recorded as the
            // source.
            hitter.mUnit.addBuff(buf, attacker.mUnit, false);

            return 0;
        }
        #endregion



    }
}
