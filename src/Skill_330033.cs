/*
 * Custom unit skill: OnInit zeroes the template's SkillOverAngerRecover and caches the unit's
 * first passive skill with ID 99999 in bufSkill. OnHitProcess then writes a fixed damage
 * coefficient of 1.2 into the battle parameters and reads none of the state OnInit set.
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
    class Skill_330033 : UnitSkill
    {
        /// <summary>
        /// Static and public, so every instance shares it and SkillID returns it; changing it
        /// changes the ID for all of them.
        /// </summary>
        public static int _SkillID = 330033;
        public GameSkill bufSkill = null;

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
            // Set on every hit whatever the attacker, target or source; the ref parameter carries
            // it back to the caller.
            battleExtraParms.DamageCoefficient = 1.2f;
            return 0;
        }
    }
}
