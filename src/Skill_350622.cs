/*
 * Sets up skill 350622. At setup, OnInit clears SkillOverAngerRecover on the template and caches a
 * passive in bufSkill. Each hit then carries the attacker's full magic attack as magic damage with
 * a 2.25 coefficient, and physical attack is zeroed. No stat of the target is read, so the
 * parameters depend only on the attacker.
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
    class Skill_350622 : UnitSkill
    {
        /// <summary>
        /// Null until OnInit finds a passive with SkillID 99999; only OnInit assigns it.
        /// </summary>
        public GameSkill bufSkill;

        /// <summary>
        /// Sets SkillOverAngerRecover to 0, but only when the template's properties are
        /// ZaldaraSkillProperties. It then stores the matching passive in bufSkill.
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
                // The as cast gives null for any other property type, so the assignment below is
                // skipped instead of throwing.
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
                foreach (var item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    // The break keeps the first matching passive; without a match, bufSkill is
                    // left as it was.
                    if (item.SkillID == 99999)
                    {
                        bufSkill = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Static backing value for SkillID, shared by every instance of this class.
        /// </summary>
        public static int _SkillID = 350622;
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
            // 45f / 20f is float division, giving exactly 2.25; with MagicAttack 800 the hit
            // carries MagicAtk 800, PhyAtk 0, coefficient 2.25.
            battleExtraParms.DamageCoefficient = 45f / 20f;

            return 0;
        }
    }
}
