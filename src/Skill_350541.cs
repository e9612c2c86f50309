/*
 * Skill 350541 replaces formula damage with a flat HP change. It sets the hit coefficient to 0 and
 * calls AddHP on the target with -5950 and the attacker's unit. OnInit zeroes over-anger recovery
 * on a ZaldaraSkillProperties template and records the first passive with ID 99999.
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
    class Skill_350541 : ZaldaraBattleSkill
    {

        public GameSkill bufSkill;
        public static int _SkillID = 350541;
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
                    // Skipped when the cast yields null.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            // bufSkill is assigned only inside this scan.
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

        /// <summary>
        /// Same shape as 340718, but with -5950 instead of -250. Neither skill sets PhyAtk or
        /// MagicAtk.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            //不造成直接伤害
	        battleExtraParms.DamageCoefficient = 0.0f;

            //额外加点固定伤害
	        hitter.mUnit.AddHP(-(5950), attacker.mUnit);
	        // Returns 0 regardless of the HP change.
	        return 0;
        }
    }

}
