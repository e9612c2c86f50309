/*
 * Uses the attacker's magic attack as the physical attack of each hit, with MagicAtk cleared and a
 * fixed 4.5 damage coefficient. OnInit zeroes SkillOverAngerRecover on the template's properties
 * and stores the first passive with ID 99999 in bufSkill. OnHitProcess reads no field, so hits
 * share no state.
 */
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using CommonAI.Zone.Formula;
using CommonAI.Zone.BuffSystem;
using SyteVio.CustomSkill;
using ZaldaraCommon.Plugins.ZaldaraUnit;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonLang;
// 恐惧光波-对主
namespace SyteVio.CustomSkill
{
    class Skill_350762 : UnitSkill
    {
        public static int _SkillID = 350762; // 对应缘灵信息下的处理

        public GameSkill bufSkill;
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var tmp = unit.mProp;
                if (tmp != null)
                {

                }
            }
            if (template != null)
            {
                // The as cast gives null for other Properties types and the zeroing is skipped.
                ZaldaraSkillProperties skillPro = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                 
                }
                if (skillPro != null)
                {
                    skillPro.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var items in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    // The loop breaks here, so only the first ID 99999 is kept.
                    if (items.SkillID == 99999)
                    {
                        bufSkill = items;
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
        /// <summary>
        /// battleExtraParms is passed by ref, so these writes are what the caller reads back.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // Example: MAGIC_ATK 300 gives MagicAtk 0, PhyAtk 300 and coefficient 4.5, regardless
            // of the source spell.
            int dmg = attacker.MirrorProp.getPropValue(ExtraPropType.MAGIC_ATK);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = dmg;
            battleExtraParms.DamageCoefficient = 4.5f;
            return 0;
        }
    }
}
