/*
 * Unit skill whose hit handler takes one percent of the hit unit's current HP, rounded down, and
 * writes the result straight to CurrentHP. It sets no battle parameters. Initialization zeroes the
 * skill's over-anger recovery and caches the unit's passive skill 99999.
 */
using CommonAI.Zone.Formula;
using CommonAI.Zone;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon;
using CommonLang;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Buffs;
namespace SyteVio.CustomSkill
{
    //尖刺带来灾祸的术刺
    internal class Skill_400157 : UnitSkill
    {
        public static int _SkillID = 400157;
        public GameSkill bufSkill;
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (null != unit)
            {
                ZaldaraUnitProperties t_prop = unit.mProp;
                if (null != t_prop)
                {

                }
            }
            if (null != template)
            {
                // With another properties type, the as cast yields null and no override happens.
                ZaldaraSkillProperties skillprop = template.Properties as ZaldaraSkillProperties;

                if (info != null)
                {

                }
                if (null != skillprop)
                {

                    skillprop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Keeps the first passive numbered 99999 and stops there.
                foreach (GameSkill key in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (key.SkillID == 99999)
                    {
                        bufSkill = key;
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
                        int i = hitter.mUnit.CurrentHP;
                        // Integer division floors the loss: 250 HP loses 2 and ends at 248, while
                        // any HP below 100 loses 0 and stays unchanged.
                        int loss = i / 100;
                        hitter.mUnit.CurrentHP = i - loss;
            return 0;
        }
    }
}
