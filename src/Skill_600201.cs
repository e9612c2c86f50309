/*
 * Sets magic damage from the attacker's Intelligence and a coefficient chosen by the attacker's
 * own Level property, not by the skill level. Level is raised to at least 1 before indexing the
 * table. OnInit does the same as in the other skills here.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraBuffTemplate.BuffAttribute;


namespace SyteVio.CustomSkill
{
    class Skill_600201 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill
    {
        public GameSkill bufSkill;
        
        int[] SkillDamage = new int[]  {10,20,30,40,50,60,70,80,90,100};
        /// <summary>
        /// Coefficient per unit level, indexed by level - 1. It has 40 entries, so it covers levels
        /// 1 to 40.
        /// </summary>
        float[] Coefficient = new float[]{0.15f,0.156f,0.162f,0.168f,0.174f,0.18f,0.186f,0.192f,0.198f,0.204f,0.21f,0.216f,0.222f,0.228f,0.234f,0.24f,0.246f,0.252f,0.258f,0.264f,0.27f,0.276f,0.282f,0.288f,0.294f,0.3f,0.306f,0.312f,0.318f,0.324f,0.33f,0.336f,0.342f,0.348f,0.354f,0.36f,0.366f,0.372f,0.378f,0.384f};
        public static int _SkillID = 600201;

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var mProp = unit.mProp;
                if (mProp != null)
                {
                }
            }

            if (template != null)
            {
                var props = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }

                if (props != null)
                {
                    props.SkillOverAngerRecover = 0;
                }
            }

            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var iterator in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (iterator.SkillID == 99999)
                    {
                        bufSkill = iterator;
                        break;
                    }
                }
            }
        }


        public override int SkillID
        {
            get { return _SkillID; }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source,
            GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            var atk = 1;
            // Intelligence, not Atk, supplies the magic attack value. These are the same two
            // properties that Skill_23060 fills on a summon from its owner's Atk and the skill
            // level.
            atk = attacker.MirrorProp.getPropValue(ExtraPropType.Intelligence);

            battleExtraParms.MagicAtk = atk;
            battleExtraParms.PhyAtk = 0;

            var level = attacker.MirrorProp.getPropValue(ExtraPropType.Level);
            // A level of 0 or below becomes 1, so the smallest index used is 0.
            if (level <= 1)
            {
                level = 1;
            }

            // For example, level 5 gives 0.174 * 1.2 = 0.2088, and level 40 gives 0.384 * 1.2 =
            // 0.4608.
            battleExtraParms.DamageCoefficient = Coefficient[level-1]*1.20f;




            return 0;
        }

    }
}
