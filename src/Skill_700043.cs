/*
 * Skill 700043 sets DamageCoefficient to 1.5 on each hit, the same coefficient 320092 uses, but it
 * does not change PhyAtk or MagicAtk. OnInit zeroes over-anger recovery on a
 * ZaldaraSkillProperties template and caches the first passive with ID 99999.
 */
using ZaldaraCommon.Plugins;
using ZaldaraBattleSkill = ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.GameData;
using GameSkill = ZaldaraCommon.Plugins.GameSkill;
using Force = ZaldaraCommon.Plugins.Force;
using MyPower = ZaldaraCommon.Plugins.MyPower;
using ZaldaraVirtual = ZaldaraCommon.Plugins.ZaldaraVirtual;
using ZaldaraAttackProperties = ZaldaraCommon.Plugins.ZaldaraAttackProperties;

namespace SyteVio.CustomSkill
{
    class Skill_700043 : ZaldaraBattleSkill
    {

        /// <summary>
        /// Stays null unless OnInit finds a passive with ID 99999.
        /// </summary>
        public GameSkill bufSkill;
        public static int _SkillID = 700043;
        /// <summary>
        /// Reports the static _SkillID, which all instances share.
        /// </summary>
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }


        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            //在一切Action开始前调用，可以进行属性的修改。逻辑层自由心证使用，比如固定意志防火等等
            if (unit != null)
            {
                ZaldaraUnitProperties prop = unit.mProp;
                if (prop != null)
                {
                }
            }
            if (template is SkillTemplate)
            {
                ZaldaraSkillProperties skill_prop = (template.Properties as ZaldaraSkillProperties);
                if (info != null)
                {
                }
                if (skill_prop != null)
                {
                    // SkillOverAngerRecover is cleared only for an ZaldaraSkillProperties
                    // template.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            // The search is skipped when the unit has no passive list.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (gs.SkillID == 99999)
                    {
                        // Keeps a reference to the first match, and the break ends the loop.
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
	        // Only the coefficient is written. The other fields of battleExtraParms keep their
	        // incoming values.
	        battleExtraParms.DamageCoefficient = 1.5f;
	        // Always returns 0.
	        return 0;
        }
    }

}
