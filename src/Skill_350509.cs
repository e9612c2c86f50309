/*
 * Skill 350509 makes each hit physical, taking PhyAtk from the attacker's EP_Atk with coefficient
 * 1.0 and zeroing MagicAtk. OnInit zeroes SkillOverAngerRecover when the template carries
 * ZaldaraSkillProperties. It also stores the first passive with ID 99999 in bufSkill.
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
    class Skill_350509 : ZaldaraBattleSkill
    {

        public GameSkill bufSkill;
        public static int _SkillID = 350509;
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
                    // Reached only when the Properties cast succeeds. Any other properties type is
                    // left unchanged.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            // A null passive list skips the scan, so bufSkill keeps whatever value it had.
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
	        // EP_Atk is read from the attacker's MirrorProp on each hit. The value is therefore
	        // the one at the time of the hit, not at OnInit.
	        phyAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.EP_Atk);
	        //物理伤害
            battleExtraParms.MagicAtk = 0;
	        battleExtraParms.PhyAtk = phyAtk;
	        // Among the EP_Atk physical skills here, this coefficient sits between 0.5 (350521)
	        // and 2.1 (350523).
	        battleExtraParms.DamageCoefficient = 1.0f;
	        // Returns 0 on the only path.
	        return 0;
        }
    }

}
