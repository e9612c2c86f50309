/*
 * Custom unit skill that, on each hit, reads the attacker's FengDamage extra property, tags the
 * attack's properties with element type Feng and passes the property value on as the hit's
 * ElementDamage. OnInit zeroes SkillOverAngerRecover and caches the unit's first passive skill
 * with ID 99999 in bufSkill, which the hit path never reads.
 */
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using CommonAI.Zone.Instance.Item;
using CommonAI.Zone.Skill;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.Buff;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Effect;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_600091 : UnitSkill
    {
        /// <summary>
        /// Static and public, so every instance shares it and SkillID returns it.
        /// </summary>
        public static int _SkillID = 600091;
        public GameSkill bufSkill = null;

        /**
         *  初始化技能.
         */

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref CommonAI.Zone.SkillTemplate template)
        {
            // Forces SkillOverAngerRecover to 0; skipped when there is no template or its
            // properties are not ZaldaraSkillProperties.
            if (template != null)
            {
                ZaldaraSkillProperties p = template.Properties as ZaldaraSkillProperties;
                if (p != null)
                {
                    p.SkillOverAngerRecover = 0;
                }
            }

            // Assumes unit.mProp.ServerData.Skills is non-null; with no passive list or no skill
            // of ID 99999, bufSkill stays null.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill g in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (g.SkillID == 99999)
                    {
                        bufSkill = g;
                        break;
                    }
                }
            }
        }
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // Read from MirrorProp, not mProp, and passed through unchanged: a FengDamage value of
            // 120 gives ElementDamage 120.
            int element = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.FengDamage);
            // Assumes the attack's properties are ZaldaraAttackProperties; otherwise the as-cast
            // yields null and the next line throws.
            ZaldaraAttackProperties prop = source.Attack.Properties as ZaldaraAttackProperties;
            prop.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.Feng;
            battleExtraParms.ElementDamage = element;
            return 0;
        }
    }
}
