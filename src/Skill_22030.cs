/*
 * Damage setup for a five-level skill. The coefficient comes straight from the level table, and
 * the source attack's SkillAtk is set to a level bonus plus the attacker's Attack. The
 * kill-recover HP is 6% of the attacker's current HP, or 12% while the attacker has buff 51004. If
 * the target carries buff 52012, its HP is set to 0 and the attacker receives buff 81006.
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


/// <summary>
/// skill 22030
/// </summary>
namespace SyteVio.CustomSkill
{
    class Skill_22030 : UnitSkill
    {

        public static int _SkillID = 22030;
        public GameSkill bufSkill;

        /// <summary>
        /// Flat SkillAtk bonus per level. With only 5 entries, SkillLevel must be 1 to 5 or the
        /// lookup throws IndexOutOfRangeException.
        /// </summary>
        private int[] SkillDamage = { 10, 20, 30, 40, 50 };//5
        //3.3.0版本技能伤害变更
        private float[] Coefficient = { 0.7f, 0.93f, 1.08f, 1.23f, 1.33f };//21

        /// <summary>
        /// Zeroes SkillOverAngerRecover for ZaldaraSkillProperties templates and stores the first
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
            ZaldaraAttackProperties attack = (ZaldaraAttackProperties)source.Attack.Properties;
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1];

            // Example: level 3 with Attack 500 sets SkillAtk to 30 + 500 = 530 on the source
            // attack's properties.
            attack.AttackSkillAttributes.SkillAtk = SkillDamage[gs.SkillLevel - 1] + ATK;

            //修改吸收掉的血量。6%
            int Mhp = attacker.mUnit.CurrentHP;
            // The cast truncates: 999 current HP gives (int)59.94 = 59.
            battleExtraParms.KillRecoverHP = (int)(0.06f * Mhp);

            //判断狂怒是否存活
            var lifeshareState = attacker.mUnit.GetBuffByID(51004);
            if (lifeshareState != null)
            {
                //加双倍吸血
                int Mhps = attacker.mUnit.CurrentHP;
                // Replaces the 6% value rather than adding to it: 1000 HP gives 120.
                battleExtraParms.KillRecoverHP = (int)(0.12f * Mhps);
            }

            var agreementState = hitter.mUnit.GetBuffByID(52012);
            if (agreementState != null)
            {
                // Sets the target's HP directly, apart from the coefficient and SkillAtk prepared
                // above.
                hitter.mUnit.CurrentHP = 0;
                //将Buff赋予自身
                attacker.mUnit.addBuff(81006, attacker.mUnit, false);

            }
            // Returns 0 on every path.
            return 0;
        }
        #endregion



    }
}
