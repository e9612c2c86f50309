/*
 * Skill 320092 has two hooks. Its init hook zeroes the template's over-anger recovery and looks up
 * a passive skill. Its hit hook turns each hit into physical damage taken from the attacker's
 * EP_PhyAtk, with coefficient 1.5. OnInit runs before OnHitProcess, but the hit path reads nothing
 * that OnInit stores.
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
    class Skill_320092 : ZaldaraBattleSkill
    {

        /// <summary>
        /// Holds the first passive with SkillID 99999 that OnInit finds. It stays null when the
        /// list is null or has no such entry.
        /// </summary>
        public GameSkill bufSkill;
        public static int _SkillID = 320092;
        /// <summary>
        /// Reads the static field, so every instance reports the same ID.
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
                    // Only an ZaldaraSkillProperties template has its over-anger recovery set to
                    // 0.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            // The loop is skipped when UnitPassive is null. Because of the break, only the first
            // match is kept if the ID appears twice.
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
	        // Uses EP_PhyAtk, while the other physical skills in this set read EP_Atk.
	        phyAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.EP_PhyAtk);

	        //魔法伤害和物理伤害二选一
	        battleExtraParms.MagicAtk = 0;
	        battleExtraParms.PhyAtk = phyAtk;
	        battleExtraParms.DamageCoefficient = 1.5f;
	        // Returns 0 on every path. The hook's only effect is its writes to battleExtraParms.
	        return 0;
        }
    }

}
