/*
 * Skill 700041 sets DamageCoefficient to 0.6 on each hit and does nothing else. OnInit zeroes
 * over-anger recovery for a ZaldaraSkillProperties template and caches the first passive with ID
 * 99999 in bufSkill.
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
    class Skill_700041 : ZaldaraBattleSkill
    {

        /// <summary>
        /// Result of OnInit's passive search. It is null when there is no match.
        /// </summary>
        public GameSkill bufSkill;
        public static int _SkillID = 700041;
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
                    // Runs only when the template's Properties are a ZaldaraSkillProperties. Any
                    // other type skips this line.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            // A null or empty passive list leaves bufSkill unchanged.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (gs.SkillID == 99999)
                    {
                        // The first matching entry is kept, and the loop exits right after.
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // Sits between 700042's 0.4 and 700011's 0.8. Only the coefficient is set.
            battleExtraParms.DamageCoefficient = 0.6f;
	        // Returns 0 on its only path.
	        return 0;
        }
    }

}
