/*
 * Custom unit skill that, on each hit, gives the target buffs 90015 and 61019 with the attacker as
 * their source, but only when the target has none of buffs 90002, 90015 and 90016. OnInit zeroes
 * the template's SkillOverAngerRecover and caches the unit's first passive skill with ID 99999 in
 * bufSkill, which OnHitProcess does not read.
 */
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using CommonAI.Zone.Instance.Interface;
using CommonAI.Zone.Skill;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.Buff;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Effect;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_350014 : UnitSkill
    {
        public GameSkill bufSkill = null;
        /// <summary>
        /// Static and public, so every instance shares it and SkillID returns it.
        /// </summary>
        public static int _SkillID = 350014;

        /**
         *  初始化技能.
         */

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref CommonAI.Zone.SkillTemplate template)
        {
            // Forces SkillOverAngerRecover to 0; skipped when there is no template or its
            // properties are not ZaldaraSkillProperties.
            if (template != null)
            {
                ZaldaraSkillProperties p = template.Properties as ZaldaraSkillProperties;
                if (p != null)
                {
                    p.SkillOverAngerRecover = 0;
                }
            }

            // Assumes unit.mProp.ServerData.Skills is non-null; with no passive list or no skill
            // of ID 99999, bufSkill stays null.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill g in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (g.SkillID == 99999)
                    {
                        bufSkill = g;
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
            InstanceUnit.BuffState bufStatu = hitter.mUnit.GetBuffByID(90002);
            InstanceUnit.BuffState bufStatu1 = hitter.mUnit.GetBuffByID(90015);
            InstanceUnit.BuffState bufStatu2 = hitter.mUnit.GetBuffByID(90016);
            // Any one of the three blocks both additions: a target already holding 90002 gets
            // neither 90015 nor 61019. 61019 is not among the checked IDs, so its presence alone
            // does not stop a new pair.
            if (bufStatu == null && bufStatu1 == null && bufStatu2 == null)
            {
                hitter.mUnit.addBuff(90015, attacker.mUnit, false);
                hitter.mUnit.addBuff(61019, attacker.mUnit, false);
            }
            return 0;
        }
    }
}
