/*
 * Skill 700011 only scales hit damage. OnHitProcess sets DamageCoefficient to 0.8 and touches no
 * attack value, element or HP. OnInit, which runs before the hit hook, zeroes
 * SkillOverAngerRecover when the template's Properties cast to ZaldaraSkillProperties. It also
 * saves the first passive with ID 99999.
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
    class Skill_700011 : ZaldaraBattleSkill
    {

        /// <summary>
        /// Null until OnInit matches a passive. The hit hook does not use it.
        /// </summary>
        public GameSkill bufSkill;
        public static int _SkillID = 700011;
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
                    // Reached only when the cast to ZaldaraSkillProperties succeeds.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            // A null list skips the loop. Otherwise the first entry with ID 99999 is kept.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // Only the coefficient changes. PhyAtk, MagicAtk and ElementDamage keep whatever
            // values the caller passed in by ref.
            battleExtraParms.DamageCoefficient = 0.8f;
	        // Returns 0 on its only path.
	        return 0;
        }
    }

}
