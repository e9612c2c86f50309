/*
 * Builds the same Wood-element physical hit as skill 22020, plus a follow-up. When the target
 * carries buff 10005, such as the one skill 22011's spell 220111 applies, it also receives a
 * cloned buff 10023. That buff's hit attack uses a damage coefficient of 320 and lasts 3000 ms.
 * Afterwards removeBuff is called for 10005 on the target whether or not the buff was present.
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
/// skill 22021
/// </summary>
namespace SyteVio.CustomSkill
{
    class Skill_22021 : UnitSkill
    {

        public static int _SkillID = 22021;
        public GameSkill bufSkill;
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };//5
        //3.3.0版本技能伤害变更
        private float[] Coefficient = new float[] { 0.8f, 0.84f, 0.88f, 0.92f, 0.96f, 1f, 1.04f, 1.08f, 1.12f, 1.16f
                                                      , 1.2f, 1.24f, 1.28f, 1.32f, 1.36f, 1.4f, 1.44f, 1.48f, 1.52f, 1.56f
                                                      , 1.6f, 1.64f, 1.68f, 1.72f, 1.76f, 1.8f, 1.84f, 1.88f, 1.92f, 1.96f,
                                                          2f, 2.04f, 2.08f, 2.12f, 2.16f, 2.2f, 2.24f, 2.28f, 2.32f, 2.36f
                                                    };
        /// <summary>
        /// Clone of buff 10023, made on the first hit and reused on every later hit.
        /// </summary>
        BuffTemplate buf = null;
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
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ExtraPropType.Attack);
            // Example: level 20 gives 1.56 * 1.6 = 2.496.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;
            // Marks the source attack's own properties object as Wood; the cast throws
            // InvalidCastException for any other properties type.
            var source_spell = ((ZaldaraAttackProperties)source.Attack.Properties);
            source_spell.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.Wood;

            int Magic_element = attacker.MirrorProp.getPropValue(ExtraPropType.MCTPROP);
            battleExtraParms.ElementDamage = Magic_element;
            battleExtraParms.ElementDamagePer = -550;

            // The clone is prepared on every hit, even when the target lacks 10005 and the buff
            // will not be added.
            if (buf == null)
            {
                buf = (BuffTemplate)attacker.mUnit.Templates.GetBuff(10023).Clone();//光系控制接受全伤加成
            }
            if (buf != null)
            {
                // Changes the clone's hit-keyframe attack rather than the buff's own properties;
                // this cast also requires ZaldaraAttackProperties.
                ZaldaraAttackProperties attack = (ZaldaraAttackProperties)buf.HitKeyFrame.Attack.Properties;
                attack.AttackSkillAttributes.damageCoefficient = 320;
                buf.LifeTimeMS = 3000;
                attacker.RegistSendBuff(buf);

            }
            // This check must come before the removal below; with the two steps swapped, 10005
            // would already be gone and the follow-up buff would never be added.
            var buffState = hitter.mUnit.GetBuffByID(10005);
            if (buffState != null)
            {
                hitter.mUnit.addBuff(buf, attacker.mUnit, false);


            }
            // Runs even when buff 10005 was absent.
            hitter.mUnit.removeBuff(10005, "code");
            return 0;
        }
        #endregion



    }
}
