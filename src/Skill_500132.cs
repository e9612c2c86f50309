/*
 * Defines a skill whose hit only kills the caster's own unit. It leaves battleExtraParms unchanged
 * and ignores the hit unit. OnInit beforehand sets SkillOverAngerRecover to 0 and stores the first
 * passive with SkillID 99999 in bufSkill.
 */
using CommonAI.Zone;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    /// <summary>
    /// 共著：发动后自身立即死亡（该技能开场发动1次）
    /// </summary>
    class Skill_500132 : UnitSkill
    {
        /// <summary>
        /// 技能标记
        /// </summary>
        public static int _SkillID = 500132;
        /// <summary>
        /// 被动buff
        /// </summary>
        public GameSkill bufSkill;
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var prop = unit.mProp;
                if (prop != null)
                {
                }
            }
            if (template != null)
            {
                var prop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (prop != null)
                {
                    // This writes into the properties of the template passed by ref, so the change
                    // is made on the skill template itself.
                    prop.SkillOverAngerRecover = 0;
                }
            }

            //bufSkill
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Only the first passive with SkillID 99999 is stored, because the loop breaks on
                // the match.
                foreach (var item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (item.SkillID == 99999)//捕捉技能包含ID
                    {
                        this.bufSkill = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 技能标记
        /// </summary>
        public override int SkillID
        {
            // Every instance reports the static _SkillID, which is 500132.
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, CommonAI.Zone.Formula.AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            
            // The caster's unit is both killed and named as the killer. No damage fields are set,
            // so the hit itself has no damage adjustment.
            attacker.mUnit.kill(attacker.mUnit, true, null);
            // The method returns 0 in every case.
            return 0;            //传说技能
        }
    }
}
