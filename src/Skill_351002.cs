/*
 * Defines skill 351002. OnInit leaves the template and the unit unchanged. On each hit, the
 * attacker's SkillOrBufEffectMagicAtk value goes into MagicAtk, PhyAtk is set to 0, and the damage
 * coefficient is set to 3.
 */
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.CoreAlgorithm;

namespace SyteVio.CustomSkill
{
    class Skill_351002 : UnitSkill
    {
        public static int _SkillID = 351002;
        public Skill_351002()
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
            battleExtraParms.MagicAtk = anger;
            battleExtraParms.PhyAtk = 0;
            battleExtraParms.DamageCoefficient = 3f;
            return 0;
        }
    }
}
