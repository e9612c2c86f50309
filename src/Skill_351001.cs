/*
 * Defines skill 351001. OnInit leaves the template and the unit unchanged. On each hit, the
 * attacker's SkillOrBufEffectMagicAtk value goes into PhyAtk, MagicAtk is set to 0, and the damage
 * coefficient is set to 1.5.
 */
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;
using CommonAI.Zone;
using CommonAI.Zone.Formula;

namespace SyteVio.CustomSkill
{
    class Skill_351001 : UnitSkill
    {
        public static int _SkillID = 351001;
        public Skill_351001()
        {

        }

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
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
            // The value is read again from MirrorProp on every hit, so a change to that property
            // between hits shows up in the next hit.
            var anger = (attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.SkillOrBufEffectMagicAtk));
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = anger;
            battleExtraParms.DamageCoefficient = 1.5f;
            return 0;
        }
    }
}
