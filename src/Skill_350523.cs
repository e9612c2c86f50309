/*
 * Skill 350523 sets each hit to physical damage from the attacker's EP_Atk with coefficient 2.1,
 * zeroing MagicAtk. OnInit clears over-anger recovery on a ZaldaraSkillProperties template. It
 * then searches the unit's passives for ID 99999 and saves the first match in bufSkill.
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
    class Skill_350523 : ZaldaraBattleSkill
    {

        /// <summary>
        /// Public and per instance. It holds the passive found by the last OnInit call that had a
        /// match.
        /// </summary>
        public GameSkill bufSkill;
        public static int _SkillID = 350523;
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
                    // Cleared only when Properties is an ZaldaraSkillProperties.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            // The list is reached through unit.mProp.ServerData.Skills and is read at init time,
            // not at hit time.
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
	        //更改攻击类型
	        int phyAtk = 1;
	        // The EP_Atk value is passed through unchanged as PhyAtk.
	        phyAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.EP_Atk);
	        //物理伤害
            battleExtraParms.MagicAtk = 0;
	        battleExtraParms.PhyAtk = phyAtk;
	        // Same coefficient as 700014, which sets no attack value.
	        battleExtraParms.DamageCoefficient = 2.1f;
	        // Returns 0 on its one path.
	        return 0;
        }
    }

}
