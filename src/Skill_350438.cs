/*
 * Zeroes the damage coefficient of each hit and passes a fixed -3000 to the target's AddHP, naming
 * the attacker's unit as the source. OnInit zeroes SkillOverAngerRecover on the template
 * properties and stores the first passive with ID 99999 in bufSkill, which the hit code does not
 * read.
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
    class Skill_350438 : UnitSkill
    {
        public static int _SkillID = 350438; // 对应缘灵信息下的处理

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
                // Only a ZaldaraSkillProperties survives the as cast; other Properties types skip
                // the zeroing.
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
                    // break keeps the first passive with ID 99999; with none, bufSkill stays null.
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
            battleExtraParms.DamageCoefficient = 0;
            // The amount does not depend on either unit's stats or on the spell; MagicAtk and
            // PhyAtk are left as they arrived.
            hitter.mUnit.AddHP(-3000, attacker.mUnit);
            return 0;
        }
    }
}
