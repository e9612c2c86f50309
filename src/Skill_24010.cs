/*
 * Skill 24010 turns each hit into a fire-element magic attack. OnHitProcess takes magic attack
 * from the attacker's mirrored properties and zeroes physical attack. It sets the damage
 * coefficient to the level value times 1.5 and marks the attack's element as fire. It then passes
 * the attacker's fire damage, with an ElementDamagePer of -800, into battleExtraParms. OnInit
 * zeroes the template's SkillOverAngerRecover and stores passive skill 99999 in bufSkill.
 */
using CommonAI.Lang;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Const;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins.CurrencyType;
namespace SyteVio.CustomSkill
{
    internal class Skill_24010 : UnitSkill
    {
        public static int _SkillID = 24010;//复制火-“齿轮”

        public GameSkill bufSkill;
        private int[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Forty values for levels 1 to 40: 0.30 at level 1, plus 0.01 per level, 0.69 at level 40.
        /// </summary>
        private float[] Coefficient = { 0.30f,0.31f,0.320f,0.330f,0.340f,0.350f,0.360f,0.370f,0.380f,0.390f,0.400f,0.410f,0.420f,0.430f,0.440f,0.450f,0.460f,0.470f,0.480f,0.490f,0.500f,0.510f,0.520f,0.530f,0.54f,0.550f,0.560f,0.570f,0.580f,0.590f,0.600f,0.610f,0.620f,0.630f,0.640f,0.650f,0.660f,0.670f,0.680f,0.690f };
        public Skill_24010()
            : base()
        {
        }
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        { 
            if (unit != null)
            {
                ZaldaraUnitProperties owner = unit.mProp;
                if (owner != null)
                {

                }
            }
            if (template != null)
            {
                ZaldaraSkillProperties prop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {

                }
                if (prop != null)
                    prop.SkillOverAngerRecover = 0;
            }
            // unit and its mProp, ServerData and Skills must be non-null; only UnitPassive is
            // checked.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill tmp in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (tmp.SkillID == 99999)
                    {
                        bufSkill = tmp;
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
			battleExtraParms.MagicAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropMagicAtk);
            battleExtraParms.PhyAtk = 0;
            // Example: level 1 gives 0.30 * 1.5 = 0.45; level 40 gives 0.69 * 1.5 = 1.035.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.5f;
            // source.Attack.Properties must be ZaldaraAttackProperties; otherwise props is null
            // and the next line throws.
            ZaldaraAttackProperties props = source.Attack.Properties as ZaldaraAttackProperties;
            // Changes the element on the attack's own properties object, not on a local copy.
            props.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.ELEMENT_FIRE;
            int FireDamage = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropFireDamage);
            // The attacker's fire damage value is passed through unscaled.
            battleExtraParms.ElementDamage = FireDamage;
            // Skills 24010 and 24011 use -800 here, while 24020 and 24021 use -600.
            battleExtraParms.ElementDamagePer = -800;
            return 0;
        }
    }
}
