/*
 * Skill 24021 is a fire-element magic hit that uses the same level table and settings as skill
 * 24020. One spell is an exception. OnHitProcess reads the attacker's mirrored magic attack,
 * zeroes physical attack, sets the coefficient to the level value times 1.5, marks the attack as
 * fire, and forwards fire damage with an ElementDamagePer of -600. When the hit comes from spell
 * template 240213, it replaces the coefficient with a flat 0.30. OnInit zeroes
 * SkillOverAngerRecover and stores passive skill 99999 in bufSkill.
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
    internal class Skill_24021 : UnitSkill
    {
        public static int _SkillID = 24021;//复眼-“黑猫斩”

        public GameSkill bufSkill;

        private int[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Forty values, 0.72 at level 1 to 1.89 at level 40 in steps of 0.03, read at SkillLevel -
        /// 1.
        /// </summary>
        private float[] Coefficient = { 0.72f	,0.75f	,0.78f	,0.81f	,0.84f	,0.87f	,0.90f	,0.93f	,0.96f	,0.99f	,1.02f	,1.05f	,1.08f	,1.11f	,1.14f	,1.17f	,1.20f	,1.23f	,1.26f	,1.29f	,1.32f	,1.35f	,1.38f	,1.41f	,1.44f	,1.47f	,1.50f	,1.53f	,1.56f	,1.59f	,1.62f	,1.65f	,1.68f	,1.71f	,1.74f	,1.77f	,1.80f	,1.83f	,1.86f	,1.89f};
        public Skill_24021()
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
            // Needs unit, mProp, ServerData and Skills all non-null; only UnitPassive is tested.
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
            // Example: level 10 gives 0.99 * 1.5 = 1.485, unless the spell override below applies.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.5f;
            // A non-ZaldaraAttackProperties value leaves props null, and the next line then
            // throws.
            ZaldaraAttackProperties props = source.Attack.Properties as ZaldaraAttackProperties;
            props.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.ELEMENT_FIRE;
            int FireDamage = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropFireDamage);
            battleExtraParms.ElementDamage = FireDamage;
            battleExtraParms.ElementDamagePer = -600;
            // A hit with no originating spell keeps the level-scaled coefficient.
            SpellTemplate spell = source.FromSpell;
            if (null != spell)
            {
                // For spell 240213 the coefficient ignores level entirely. Example: a level 10 hit
                // drops from 1.485 to 0.30. The element settings above still apply.
                if (spell.TemplateID == 240213)
                {
                    if (null != gs)
                    {
                        battleExtraParms.DamageCoefficient = 0.30f;
                    }
                }
            }
            return 0;
        }
    }
}
