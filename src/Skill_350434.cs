/*
 * Keeps the attacker's magic attack in the magic slot and picks the damage coefficient by the
 * spell behind the hit. The coefficient defaults to 1 and becomes 11.5 only when the source spell
 * has TemplateID 3504343 and gs is non-null. OnInit zeroes SkillOverAngerRecover and stores the
 * first passive with ID 99999 in bufSkill, which the hit code does not read.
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
    class Skill_350434 : UnitSkill
    {
        public static int _SkillID = 350434; // 对应缘灵信息下的处理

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
                // A Properties object that is not a ZaldaraSkillProperties makes skillPro null and
                // skips the zeroing.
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
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {


            int dmg = attacker.MirrorProp.getPropValue(ExtraPropType.MAGIC_ATK);
            battleExtraParms.MagicAtk = dmg;
            battleExtraParms.PhyAtk = 0;
            // This default stands for hits with no FromSpell, from other spells, or with gs null.
            battleExtraParms.DamageCoefficient = 1f;
            var spell = source.FromSpell;
            if (spell != null)
            {
                // Example: MAGIC_ATK 500 from spell 3504343 with gs set gives MagicAtk 500 at
                // 11.5; from any other spell it stays at 1.
                if (spell.TemplateID == 3504343)
                {
                    if (gs != null)
                    {
                        battleExtraParms.DamageCoefficient = 11.5f;
                    }
                }
            }

            return 0;
        }
    }
}
