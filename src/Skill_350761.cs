/*
 * Feeds the attacker's magic attack through the physical slot and picks the damage coefficient by
 * the spell behind the hit. The default is 0.75; source spell 3507612 raises it to 4.25 and
 * 3507613 to 1.75, each only when gs is non-null. OnInit zeroes SkillOverAngerRecover and stores
 * the first passive with ID 99999 in bufSkill, which the hit code does not read.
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
    class Skill_350761 : UnitSkill
    {
        public static int _SkillID = 350761; // 对应缘灵信息下的处理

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
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = dmg;
            // This default stands for hits with no FromSpell, with gs null, or from any other
            // spell template.
            battleExtraParms.DamageCoefficient = 0.75f;
            if (source.FromSpell != null)
            { 
                var spell = source.FromSpell; 
                // The two checks are independent, but one TemplateID matches at most one of them,
                // so their order does not change the result.
                if (spell.TemplateID == 3507612)
                {
                    if (gs != null)
                    {
                        // Example: MAGIC_ATK 1000 from spell 3507612 with gs set gives PhyAtk 1000
                        // at 4.25; from 3507613 it is 1.75.
                        battleExtraParms.DamageCoefficient = 4.25f;
                    }
                }
                if (spell.TemplateID == 3507613)
                {
                    if (gs != null)
                    {
                        battleExtraParms.DamageCoefficient = 1.75f;
                    }
                }
            }
            return 0;
        }
    }
}
