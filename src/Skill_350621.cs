/*
 * Sets up skill 350621. At setup, OnInit clears SkillOverAngerRecover on the template and caches a
 * passive from the owner's server data in bufSkill. On each hit, the attacker's magic attack goes
 * into the physical attack slot of the battle parameters, with a 1.3 coefficient. The hit handler
 * reads only the attacker's MagicAttack property and does not use bufSkill.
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
    class Skill_350621 : UnitSkill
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
                // The as cast yields null instead of throwing when Properties is another type, and
                // the mProps check below relies on that.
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
                // The break keeps the first match when several passives share that ID; with no
                // match, bufSkill keeps its prior value.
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
        /// SkillID returns this static, so every instance reports the same ID, and reassigning it
        /// changes all of them.
        /// </summary>
        public static int _SkillID = 350621;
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

            // Magic attack is moved into PhyAtk and MagicAtk is cleared: MagicAttack 1000 gives
            // PhyAtk 1000, MagicAtk 0 and a coefficient of about 1.3.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = magicAttack;
            battleExtraParms.DamageCoefficient = 13f / 10f;

            return 0;
        }
    }
}
