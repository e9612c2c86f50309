/*
 * Skill 24012 does a half-strength magic hit and passes the caster's stats to a summoned unit.
 * OnHitProcess uses the attacker's mirrored magic attack, zeroes physical attack, and scales the
 * level coefficient by 1.5 and then 0.5. It sets no element. OnSummonUnit reads seven values from
 * the owner's mirrored properties: magic attack, magic skill attack, fire damage, heal increment
 * and decrement, and skill damage increment and decrement. It writes each value as the BasicValue
 * of the matching property list in summonInfo, along with the casting skill level under
 * PropSkillLevel. OnInit zeroes SkillOverAngerRecover and stores passive skill 99999 in bufSkill.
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
    internal class Skill_24012 : UnitSkill
    {
        public static int _SkillID = 24012;//“颈轮”

        public GameSkill bufSkill;
        private int[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Forty values for levels 1 to 40, rising unevenly by 0.01 or 0.02 per level from 0.36 to
        /// 0.83; read at SkillLevel - 1.
        /// </summary>
        private float[] Coefficient = { 0.36f	,0.370f	,0.380f	,0.4f	,0.41f	,0.42f	,0.43f,	0.44f	,0.46f	,0.47f	,0.48f	,0.49f	,0.5f	,0.52f	,0.53f	,0.54f	,0.55f	,0.56f	,0.58f	,0.59f	,0.6f	,0.61f	,0.62f	,0.64f	,0.65f	,0.66f	,0.67f	,0.68f	,0.7f	,0.71f	,0.72f	,0.73f	,0.74f	,0.76f	,0.77f	,0.78f	,0.79f	,0.8f	,0.82f	,0.83f};
        public Skill_24012()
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
            // The multipliers combine to 0.75. Example: level 1 gives 0.36 * 0.75 = 0.27, and
            // level 40 gives 0.83 * 0.75 = 0.6225.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.5f * 0.5f;
            return 0;
        }
        /// <summary>
        /// Works in two phases: it reads all seven owner values first, then overwrites the summon's
        /// matching base values one type at a time. The summon's other properties are left alone.
        /// </summary>
        protected override bool OnSummonUnit(ZaldaraVirtual owner, SummonUnit summon, ref UnitInfo summonInfo, GameSkill gs)
        {
            // Values are taken from MirrorProp at the moment this method runs; this method does
            // not carry over later changes to the owner.
            int property_atk = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropMagicAtk);
            int property_atk_skill = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropMagicAtkSkill);
            int property_element_damage = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropFireDamage);
            int property_skill_heal_increment = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropSkillHealIncrement);
            int property_skill_heal_decrement = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropSkillHealDecrement);
            int property_skill_damage_decrement = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropSkillDamageDecrement);
            int property_skill_damage_increment = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropSkillDamageIncrement);
			
            // summonInfo.Properties must be ZaldaraUnitProperties; otherwise props is null and the
            // writes below throw.
            ZaldaraUnitProperties props = summonInfo.Properties as ZaldaraUnitProperties;
            // getPropList must return a list for each type requested; a null result would throw on
            // the BasicValue write.
            ExtraPropList atk = props.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.PropMagicAtk);
            // Sets only BasicValue; any other parts of the summon's list are not touched here.
            atk.BasicValue = property_atk;

            ExtraPropList atk_skill = props.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.PropMagicAtkSkill);
            atk_skill.BasicValue = property_atk_skill;
           
            // The fire damage value goes into the summon's PropFireDamage, keeping the fire
            // element of the owner's stats.
            ExtraPropList element_damage = props.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.PropFireDamage);
            element_damage.BasicValue = property_element_damage;

            ExtraPropList skill_level = props.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.PropSkillLevel);
            // Example: casting at skill level 12 gives the summon a PropSkillLevel base value of
            // 12.
            skill_level.BasicValue = gs.SkillLevel;

            // Heal and skill-damage increments and decrements are copied one to one, with no
            // scaling.
            ExtraPropList heal_increment = props.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.PropSkillHealIncrement);
            heal_increment.BasicValue = property_skill_heal_increment;

            ExtraPropList heal_decrement = props.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.PropSkillHealDecrement);
            heal_decrement.BasicValue = property_skill_heal_decrement;

            ExtraPropList skill_damage_decrement = props.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.PropSkillDamageDecrement);
            skill_damage_decrement.BasicValue = property_skill_damage_decrement;

            ExtraPropList skill_damage_increment = props.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.PropSkillDamageIncrement);
            skill_damage_increment.BasicValue = property_skill_damage_increment;



            // Every path that reaches here returns true.
            return true;
        }
    }
}
