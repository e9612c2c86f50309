/*
 * Skill 700044 sets DamageCoefficient to 3.2 on each hit, second only to 700012's 3.5 among these
 * skills, and sets no attack value or element. OnInit zeroes SkillOverAngerRecover on a
 * ZaldaraSkillProperties template and stores the first passive with ID 99999 in bufSkill.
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
    class Skill_700044 : ZaldaraBattleSkill
    {

        /// <summary>
        /// Assigned only in OnInit, on the first match.
        /// </summary>
        public GameSkill bufSkill;
        public static int _SkillID = 700044;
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
                    // Left untouched when Properties is not an ZaldaraSkillProperties.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            // A null passive list skips the search entirely.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (gs.SkillID == 99999)
                    {
                        // Stores the matching entry, and the break that follows leaves the
                        // earliest match in place.
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // Hitter, source and gs are not read, so the value is the same for every hit.
            battleExtraParms.DamageCoefficient = 3.2f;
	        // Returns 0 on every call.
	        return 0;
        }
    }

}
