/*
 * Puts the attacker's magic attack into the physical slot of each hit with a damage coefficient of
 * 1.0. OnInit zeroes SkillOverAngerRecover on the template properties and stores the first passive
 * skill with ID 99999 in bufSkill. OnHitProcess reads no field, so each hit depends only on the
 * attacker's MirrorProp.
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
    class Skill_350741 : UnitSkill
    {
        public static int _SkillID = 350741; // 对应缘灵信息下的处理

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
                // For any Properties type other than ZaldaraSkillProperties the as cast gives null
                // and the zeroing is skipped.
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
        /// <summary>
        /// battleExtraParms is passed by ref, so the caller sees these three values; 0 is returned
        /// on every path.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // Example: MAGIC_ATK 700 gives MagicAtk 0, PhyAtk 700 and coefficient 1.0.
            int dmg = attacker.MirrorProp.getPropValue(ExtraPropType.MAGIC_ATK);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = dmg;
            battleExtraParms.DamageCoefficient = 1.0f;
            
            return 0;
        }
    }
}
