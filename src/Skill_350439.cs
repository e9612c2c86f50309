/*
 * Calls kill on the target unit on each hit, passing that same unit as the first argument with
 * true and null after it. battleExtraParms is neither read nor changed. OnInit zeroes
 * SkillOverAngerRecover on the template properties and stores the first passive with ID 99999 in
 * bufSkill.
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
    class Skill_350439 : UnitSkill
    {
        public static int _SkillID = 350439; // 对应缘灵信息下的处理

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
                // The as cast yields null unless Properties is a ZaldaraSkillProperties, and then
                // the zeroing is skipped.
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
                    // Only the first matching passive is kept because the loop breaks on it.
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
            // The call does not depend on attacker, source or gs.
            hitter.mUnit.kill(hitter.mUnit, true, null);
            return 0;
        }
    }
}
