/*
 * Sets up skill 351006. At setup, OnInit clears SkillOverAngerRecover and caches a passive in
 * bufSkill. Each hit sets magic damage from the attacker's magic attack at a 3.5 coefficient and
 * removes buff 62158 from the target. The buff removal happens on every hit, whatever damage the
 * parameters later produce.
 */
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using ZaldaraCommon.Plugins.ZaldaraBuffTemplate;
using CommonAI.Zone.Instance.Buffs;
using CommonAI.Zone.Formula;
using CommonLang.Data;
using CommonAI.Zone.Instance;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon;


namespace SyteVio.CustomSkill
{
    class Skill_351006 : UnitSkill
    {
        /// <summary>
        /// Null until OnInit finds a passive with SkillID 99999.
        /// </summary>
        public GameSkill bufSkill;

        /// <summary>
        /// Sets SkillOverAngerRecover to 0, but only when the template's properties are
        /// ZaldaraSkillProperties. It then stores the first passive with SkillID 99999 in bufSkill.
        /// </summary>
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties mOwnerProp = unit.mProp;
                if (mOwnerProp != null)
                {
                }
            }
            if (template != null)
            {
                // The as cast gives null for other property types, so the assignment below is
                // skipped.
                ZaldaraSkillProperties mProps = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (mProps != null)
                {
                    mProps.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // If no passive carries that ID, bufSkill keeps whatever value it had.
                foreach (var item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (item.SkillID == 99999)
                    {
                        bufSkill = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Static backing value returned by SkillID, shared by all instances.
        /// </summary>
        public static int _SkillID = 351006;
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {


            int magicAttack = attacker.MirrorProp.getPropValue(ExtraPropType.MagicAttack);

            battleExtraParms.MagicAtk = magicAttack;
            battleExtraParms.PhyAtk = 0;
            // Example: MagicAttack 1000 yields MagicAtk 1000, PhyAtk 0 and coefficient 3.5.
            battleExtraParms.DamageCoefficient = 3.5f;
            // This acts on the target's unit directly, not through battleExtraParms; the ID and
            // the string argument are passed exactly as written.
            hitter.mUnit.removeBuff(62158,"code");

            return 0;
        }
    }
}
