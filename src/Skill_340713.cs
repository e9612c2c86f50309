/*
 * Skill 340713 turns a hit into physical damage from the attacker's EP_Atk at coefficient 0.1. It
 * then removes a flat 100 from the target through AddHP. OnInit zeroes over-anger recovery on a
 * ZaldaraSkillProperties template and records a passive with ID 99999 in bufSkill.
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
    class Skill_340713 : ZaldaraBattleSkill
    {

        /// <summary>
        /// Null until OnInit finds a matching passive. A later OnInit call overwrites it only when
        /// it finds a match.
        /// </summary>
        public GameSkill bufSkill;
        public static int _SkillID = 340713;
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
                    // Zeroed only for an ZaldaraSkillProperties template.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            // Scans the passive list in order and stops at the first entry whose SkillID is 99999.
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
	        phyAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.EP_Atk);
	        //物理伤害
            battleExtraParms.MagicAtk = 0;
	        battleExtraParms.PhyAtk = phyAtk;
	        battleExtraParms.DamageCoefficient = 0.1f;

            //额外加点固定伤害
	        hitter.mUnit.AddHP(-(100), attacker.mUnit);
	        // Returns 0 whatever happens above.
	        return 0;
        }
    }

}
