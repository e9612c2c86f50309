/*
 * Skill 5100110 prepares each hit. It passes the attacker's magic and physical attack through
 * unchanged and picks a damage coefficient from the attacker's god_attr_2 value. OnInit sets the
 * over-anger recovery to zero and keeps the first passive with SkillID 99999, the same as the
 * other skills here.
 */
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.Instance;
using static ZaldaraCommon.Plugins.ExtraPropList;

namespace SyteVio.CustomSkill
{
    class Skill_5100110 : UnitSkill
    {
        public static int _SkillID = 5100110;
        public GameSkill bufSkill = null;

        /// <summary>
        /// Indexed by level minus 1, so levels 1 to 4 give 2.0, 2.8, 3.6 and 4.4.
        /// </summary>
        private float[] Coefficient = new float[] { 2f, 2.8f, 3.6f, 4.40f};
        public Skill_5100110()
            : base()
        {

        }
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties prop = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties prop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (prop != null)
                {
                    prop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
                foreach (var t in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (t.SkillID == 99999)
                    {
                        bufSkill = t;

                        break;
                    }
                }
        }
        public override int SkillID
        {
            get { return _SkillID; }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, CommonAI.Zone.Formula.AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            //打击值
            battleExtraParms.MagicAtk = attacker.MirrorProp.getPropValue(ExtraPropType.mag);
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ExtraPropType.atk);

            // god_attr_2 serves as the level here; a summon made by Skill_31001 holds its owner's
            // GodSkillLv in it.
            int lv = attacker.MirrorProp.getPropValue(ExtraPropType.god_attr_2);
            // Keeps lv between 1 and Coefficient.Length before the index. Zero or a negative value
            // becomes 1, giving 2.0. A value of 7 becomes 4, giving 4.4.
            if (lv <= 1)
                lv = 1;
            if (lv > Coefficient.Length)
                lv = Coefficient.Length;
            battleExtraParms.DamageCoefficient = Coefficient[lv - 1];
            // The hit's result reaches the battle only through the ref battleExtraParms; the
            // return value is always 0.
            return 0;
        }
    }
}
