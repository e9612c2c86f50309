/*
 * Defines skill 500151 as an ice-element magic hit whose coefficient grows with the attacker's Lay
 * value; the attacker's own unit is then killed. OnInit zeroes SkillOverAngerRecover and keeps the
 * first unit passive with SkillID 99999 in bufSkill. OnHitProcess fills the by-reference battle
 * parameters with magic attack, element attack and an element percentage of -800. It marks the
 * source attack as Ice and picks a coefficient from the 40-entry table by Lay. Only after all of
 * that does it kill the attacker's unit.
 */
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Formula;


namespace SyteVio.CustomSkill
{
    class Skill_500151 : UnitSkill
    {
        public static int _SkillID = 500151;
        /// <summary>
        /// Null unless OnInit finds a passive with SkillID 99999 on the unit.
        /// </summary>
        public GameSkill bufSkill = null;
        /// <summary>
        /// Indexed by Lay - 1, so Lay values 1 to 40 select entries 0 to 39, which rise from 0.36
        /// to 0.83.
        /// </summary>
        private float[] Coefficient = new float[40] {0.36f, 0.37f , 0.38f , 0.4f, 0.41f, 0.42f,0.43f,0.44f ,0.46f,0.47f
        , 0.48f, 0.49f , 0.50f , 0.52f, 0.53f, 0.54f,0.55f,0.56f ,0.58f,0.59f,0.60f,0.61f,0.62f,0.64f,0.65f,0.66f,0.67f,0.68f
        ,0.7f,0.71f,0.72f,0.73f,0.74f,0.76f,0.77f,0.78f,0.79f,0.80f,0.82f,0.83f
        };

        public Skill_500151()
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
                ZaldaraSkillProperties properties = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {

                }
                if (properties != null)
                {

                    properties.SkillOverAngerRecover = 0;

                }

            }
            // Stops at the first passive with SkillID 99999; with none, bufSkill stays null.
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

            int magicAtk = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.MgcAtk);
            battleExtraParms.MagicAtk = magicAtk;
            // Physical attack is zeroed, so magic attack and the element values below carry the
            // hit.
            battleExtraParms.PhyAtk = 0;
            // This writes the ice element onto the attack's own properties, so the source attack
            // must carry ZaldaraAttackProperties.
            ZaldaraAttackProperties atkProp = source.Attack.Properties as ZaldaraAttackProperties;
            atkProp.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.Ice; // 设置为冰属性

            int elementAtk = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.ElementAtk); // 元素攻击力


            
            battleExtraParms.ElementDamage = elementAtk;
            battleExtraParms.ElementDamagePer = -800;
            // Lay is read from the attacker's mirrored properties, not from the skill level.
            int Attacker_LayNum = attacker.MirrorProp.getPropValue(ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType.Lay);
            // Lay values of 0 or below are raised to 1 so that they select the first table entry.
            if (Attacker_LayNum <= 1) Attacker_LayNum = 1;

            // Example: Lay 3 picks Coefficient[2] = 0.38, and 0.38 * 1.5 * 0.5 = 0.285. A Lay
            // clamped to 1 gives 0.36 * 0.75 = 0.27.
            battleExtraParms.DamageCoefficient = Coefficient[Attacker_LayNum - 1] * 1.5f * 0.5f;
            // Runs last, after every battle parameter and the element type are set, and passes the
            // attacker's own unit as the first argument.
            attacker.mUnit.kill(attacker.mUnit, true, null);
            return 0;
        }

    }
}
