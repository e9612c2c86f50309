/*
 * Skill 3510012 sets up magic hits whose coefficient depends on the spell that delivered them. The
 * default is 26.0. It drops to 2.6 when the hit comes from spell template 35100122 and a GameSkill
 * is supplied.
 */
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using ZaldaraCommon.Plugins.ZaldaraBuffTemplate;
using CommonAI.Zone.Instance.Buffs;
using CommonAI.Zone.Formula;
using CommonLang.Data;
using CommonAI.Zone.Instance;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon;


namespace SyteVio.CustomSkill
{
    class Skill_3510012 : UnitSkill
    {


        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties mOwnerProp = unit.mProp;
                if (mOwnerProp != null)
                {
                }
            }
        }

        public static int _SkillID = 3510012;
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {


            int magicAttack = attacker.MirrorProp.getPropValue(ExtraPropType.MagicAttack);

            battleExtraParms.MagicAtk = magicAttack;
            battleExtraParms.PhyAtk = 0;
            // This is set first as the default, so every path leaves a coefficient in place; 260 /
            // 10f is float division, giving 26.0.
            battleExtraParms.DamageCoefficient = 260 / 10f;
            SpellTemplate spell = source.FromSpell;
            // A null FromSpell skips the override, and the 26.0 default stands.
            if (spell !=null)
            {
                if (spell.TemplateID==35100122)
                {
                    if (gs != null)
                    {
                        // The override applies only when all three checks pass; 26 / 10f gives
                        // 2.6, a tenth of the default. Integer division would have given 2.
                        battleExtraParms.DamageCoefficient = 26 / 10f;
                    }
                }
            }
           

            return 0;
        }
    }
}
