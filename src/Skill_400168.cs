/*
 * Computes skill 400168's magic hit from the attacker's hit_effect property and a coefficient that
 * grows with skill level. The Coefficient table holds one entry per level, rising by 0.03 from 0.8
 * at level 1 to 1.67 at level 30, and each hit multiplies that level's entry by 1.6. OnInit runs
 * first, zeroing the template's SkillOverAngerRecover and keeping the unit's first passive with ID
 * 99999 in bufSkill.
 */
using CommonAI.Zone;
using CommonAI.Zone.FSM;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;


namespace SyteVio.CustomSkill
{
	internal class Skill_400168 : UnitSkill
    {
		
        public static int _SkillID = 400168;
        public ZaldaraCommon.Plugins.GameSkill bufSkill;
        private int[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

        /// <summary>
        /// This is indexed by skill level minus one, so it covers levels 1 through 30. A level
        /// outside that range indexes past the 30 entries and throws IndexOutOfRangeException.
        /// </summary>
        private float[] Coefficient = {
            0.8f, 0.83f, 0.86f, 0.89f, 0.92f, 0.95f, 0.98f, 1.01f, 1.04f, 1.07f,
                1.10f, 1.13f, 1.16f, 1.19f, 1.22f, 1.25f, 1.28f, 1.31f, 1.34f, 1.37f,
                1.40f, 1.43f, 1.46f, 1.49f, 1.52f, 1.55f, 1.58f, 1.61f , 1.64f, 1.67f };
        public Skill_400168()
        {
        }

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties proper = unit.mProp;
                if (proper != null)
                {
                }
            }
            if (template != null)
            {
                var proper1 = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {

                }
                if (proper1 != null)
                {
                    proper1.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var j in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (j.SkillID == 99999)
                    {
                        bufSkill = j;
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

            int damg = 1;
            damg = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.hit_effect);
            battleExtraParms.MagicAtk = damg;
            battleExtraParms.PhyAtk = 0;
            // At level 10 the entry is 1.07, giving 1.07 × 1.6 = 1.712. At level 30 it is 1.67 ×
            // 1.6 = 2.672.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel-1] * 1.6f;
            return 0;
        }


    }
}
