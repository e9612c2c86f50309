/*
 * Skill 371003 subtracts a fixed 5000 HP from the target on every hit through AddHP, naming the
 * attacker as the source, and leaves the battle parameters untouched. At setup, OnInit clears
 * SkillOverAngerRecover on the template and caches a passive in bufSkill. Neither side's stats
 * affect the amount.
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
    class Skill_371003 : UnitSkill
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
                // The as cast yields null for other property types, so the zeroing below is
                // skipped then.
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
                // With no matching passive, the loop leaves bufSkill unchanged.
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
        /// Static backing value of SkillID, shared by all instances.
        /// </summary>
        public static int _SkillID = 371003;
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {


            int atk = 5000;
            // The negated amount makes AddHP a 5000 HP loss on the target; battleExtraParms keeps
            // the values it arrived with.
            hitter.mUnit.AddHP(-atk,attacker.mUnit);
            return 0;
        }
    }
}
