/*
 * Skill 340718 sets the hit's coefficient to 0, so the hit adds no formula damage. Instead it
 * removes a flat 250 from the target, passing the attacker as the source argument. OnInit zeroes
 * over-anger recovery on a ZaldaraSkillProperties template and caches the first passive with ID
 * 99999.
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
    class Skill_340718 : ZaldaraBattleSkill
    {

        /// <summary>
        /// Set only by OnInit. It remains null when the unit has no passive with ID 99999.
        /// </summary>
        public GameSkill bufSkill;
        public static int _SkillID = 340718;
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
                    // Zeroed only when Properties is an ZaldaraSkillProperties.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            // Only a non-null passive list is scanned. An empty list leaves bufSkill unchanged.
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
        /// Leaves PhyAtk, MagicAtk and the attack type untouched. Only the coefficient and the
        /// direct HP change set it apart from the physical skills here.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            //不造成直接伤害
	        battleExtraParms.DamageCoefficient = 0.0f;

            //额外加点固定伤害
	        hitter.mUnit.AddHP(-(250), attacker.mUnit);
	        return 0;
        }
    }

}
