/*
 * Defines skill 24001 as a magic hit that restores mana to the attacker. OnInit zeroes
 * SkillOverAngerRecover on the template's properties when they are ZaldaraSkillProperties. It also
 * stores the first unit passive with SkillID 99999 in bufSkill. OnHitProcess writes into the
 * battle parameters passed by reference. Magic attack comes from the attacker's mirrored MgcAtk,
 * physical attack is zeroed and the coefficient is 0.45000002. It adds 2 MP to the attacker's unit
 * without touching the hate system.
 */
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Formula;


namespace SyteVio.CustomSkill
{
    class Skill_24001 : UnitSkill
    {
        public static int _SkillID = 24001;


        /// <summary>
        /// Null until OnInit finds a passive with SkillID 99999 on the unit.
        /// </summary>
        public GameSkill bufSkill = null;
        public Skill_24001()
        {
        }

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties prop = unit.mProp;
                if (prop != null)
                {
                }
            }

            // The template arrives by ref, and its Properties object is changed in place, so the
            // zeroed SkillOverAngerRecover stays on it after OnInit returns.
            if (template != null)
            {
                ZaldaraSkillProperties properties = template.Properties as ZaldaraSkillProperties;

                if (info != null)
                {

                }
                if (properties != null)
                {

                    properties.SkillOverAngerRecover = 0;
                }
            }

            // The scan stops at the first matching passive; when none matches, bufSkill keeps its
            // null.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skill in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skill.SkillID == 99999)
                    {
                        bufSkill = skill;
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
            // battleExtraParms is a ref parameter, so the caller sees these writes after the
            // method returns.
            battleExtraParms.MagicAtk = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.MgcAtk);
            battleExtraParms.PhyAtk = 0;

            battleExtraParms.DamageCoefficient = 0.45000002f;
            // 1 * 2 evaluates to 2, so each hit raises CurrentMP by 2.
            attacker.mUnit.CurrentMP += (1 * 2);
            return 0;
        }


    }
}
