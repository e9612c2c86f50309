/*
 * Skill 350521 deals physical damage on hit from the attacker's EP_Atk at coefficient 0.5, with
 * MagicAtk zeroed. OnInit clears over-anger recovery for a ZaldaraSkillProperties template. It
 * then caches the first passive whose ID is 99999.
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
    class Skill_350521 : ZaldaraBattleSkill
    {

        /// <summary>
        /// Written by OnInit when it finds a match. OnHitProcess does not read it.
        /// </summary>
        public GameSkill bufSkill;
        public static int _SkillID = 350521;
        /// <summary>
        /// The getter reads the static, so every instance reports 350521 unless _SkillID is
        /// reassigned.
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
                    // Applies only to an ZaldaraSkillProperties template.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    // Compares each entry against ID 99999, and the break stops at the first match
                    // in list order.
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
	        phyAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.EP_Atk);
	        //物理伤害
            battleExtraParms.MagicAtk = 0;
	        battleExtraParms.PhyAtk = phyAtk;
	        // Half of 350509's 1.0 coefficient.
	        battleExtraParms.DamageCoefficient = 0.5f;
	        return 0;
        }
    }

}
