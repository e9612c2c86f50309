/*
 * Runs the same logic as skill 22030 under ID 22031. The coefficient comes from a five-entry level
 * table, and SkillAtk on the source attack is the level bonus plus the attacker's Attack.
 * Kill-recover HP is 6% of the attacker's current HP, or 12% with buff 51004. A target carrying
 * buff 52012 has its HP set to 0, and the attacker gains buff 81006.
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
/// skill 22031
/// </summary>
namespace SyteVio.CustomSkill
{
    class Skill_22031 : UnitSkill
    {

        public static int _SkillID = 22031;
        public GameSkill bufSkill;

        /// <summary>
        /// Flat SkillAtk bonus for levels 1 to 5; any other SkillLevel throws
        /// IndexOutOfRangeException.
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

            // Example: level 2 with Attack 300 gives 20 + 300 = 320.
            attack.AttackSkillAttributes.SkillAtk = SkillDamage[gs.SkillLevel - 1] + ATK;

            //修改吸收掉的血量。6%
            int Mhp = attacker.mUnit.CurrentHP;
            // Truncated to int: 1500 current HP gives 90.
            battleExtraParms.KillRecoverHP = (int)(0.06f * Mhp);

            //判断狂怒是否存活
            var lifeshareState = attacker.mUnit.GetBuffByID(51004);
            if (lifeshareState != null)
            {
                //加双倍吸血
                int Mhps = attacker.mUnit.CurrentHP;
                // Overwrites the 6% figure: 1500 HP gives 180.
                battleExtraParms.KillRecoverHP = (int)(0.12f * Mhps);
            }

            var agreementState = hitter.mUnit.GetBuffByID(52012);
            if (agreementState != null)
            {
                // HP is written directly rather than through the damage values prepared above.
                hitter.mUnit.CurrentHP = 0;
                attacker.mUnit.addBuff(81006, attacker.mUnit, false);

            }

            // Returns 0 on every path.
            return 0;
        }
        #endregion



    }
}
