/*
 * Skill 350522 makes hits physical, using the attacker's EP_Atk with coefficient 0.25 and MagicAtk
 * at 0. On init it zeroes SkillOverAngerRecover on a ZaldaraSkillProperties template. It also
 * keeps the first passive with ID 99999 in bufSkill.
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
    class Skill_350522 : ZaldaraBattleSkill
    {

        public GameSkill bufSkill;
        public static int _SkillID = 350522;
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
                    // Runs only when template.Properties casts to ZaldaraSkillProperties.
                    // Otherwise the recovery value stays as configured.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            // A null or empty passive list leaves bufSkill as it was.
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
        /// Does not read hitter, source or gs. What it writes depends only on the attacker's
        /// EP_Atk.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
	        //更改攻击类型
	        int phyAtk = 1;
	        // Read fresh on each hit from the attacker's MirrorProp.
	        phyAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.EP_Atk);
	        //物理伤害
            battleExtraParms.MagicAtk = 0;
	        battleExtraParms.PhyAtk = phyAtk;
	        // The lowest coefficient among the EP_Atk physical skills here, apart from 340713's
	        // 0.1.
	        battleExtraParms.DamageCoefficient = 0.25f;
	        // Always returns 0.
	        return 0;
        }
    }

}
