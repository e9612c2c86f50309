/*
 * Defines skill 331192 as a pure magic hit with a damage coefficient of 0.7. OnInit receives the
 * unit and a by-ref skill template. It zeroes SkillOverAngerRecover when the template's properties
 * are ZaldaraSkillProperties. It then keeps the first unit passive with SkillID 99999 in bufSkill.
 * OnHitProcess writes the attacker's mirrored magic attack into the by-reference battle parameters
 * and zeroes physical attack. MP and the hate system are left untouched.
 */
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Formula;


namespace SyteVio.CustomSkill
{
    class Skill_331192 : UnitSkill
    {
        public static int _SkillID = 331192;

        /// <summary>
        /// Null unless OnInit finds a passive with SkillID 99999 on the unit.
        /// </summary>
        public GameSkill bufSkill = null;
        public Skill_331192()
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

            if (template != null)
            {
                // The cast yields null for any other property type, and in that case the write
                // below is skipped.
                ZaldaraSkillProperties properties = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {

                }
                if (properties != null)
                {

                    properties.SkillOverAngerRecover = 0;

                }

            }
            // Only the first passive with SkillID 99999 is kept, because the loop breaks on the
            // first match.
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
            // The initial 1 is overwritten at once, so MagicAtk is always the mirrored MgcAtk
            // value.
            int _magicAtk = 1;
            _magicAtk = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.MgcAtk);
            battleExtraParms.MagicAtk = _magicAtk;
            battleExtraParms.PhyAtk = 0;

            // 0.7 is the only value that sets this hit apart from skills 331191, 331193 and
            // 331194.
            battleExtraParms.DamageCoefficient = 0.7f;
            return 0;
        }

    }
}
