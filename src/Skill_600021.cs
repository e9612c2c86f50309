/*
 * Skill 600021 changes the element of a hit. It sets the attack properties' element type to
 * ET_Nature and puts the attacker's EP_Atk value into ElementDamage. Unlike the physical skills
 * here, it leaves DamageCoefficient, PhyAtk and MagicAtk alone. OnInit zeroes over-anger recovery
 * on a ZaldaraSkillProperties template and caches the first passive with ID 99999.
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
    class Skill_600021 : ZaldaraBattleSkill
    {

        /// <summary>
        /// Assigned by OnInit when it finds a match. OnHitProcess does not read it.
        /// </summary>
        public GameSkill bufSkill;
        public static int _SkillID = 600021;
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
                    // Zeroed only when Properties is an ZaldaraSkillProperties; any other type
                    // leaves the template as it was.
                    skill_prop.SkillOverAngerRecover = 0;
                }
            }

            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Walks the passive list in order, and the break keeps the earliest entry with ID
                // 99999.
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
	        //更改元素类型
	        int atkBarrier = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.EP_Atk);
            // The element is written on the properties object reached through source.Attack, not
            // on battleExtraParms.
            ZaldaraAttackProperties prop = source.Attack.Properties as ZaldaraAttackProperties;
            prop.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.ET_Nature;
	        // ElementDamage receives the raw EP_Atk value read above, with no scaling.
	        battleExtraParms.ElementDamage = atkBarrier;
	        // Returns 0 after both writes.
	        return 0;
        }
    }

}
