/*
 * Skill 31001 does its main work when it summons a unit. It copies the owner's current MirrorProp
 * stats into the summon's base values, cuts max anger and starting anger to a fifth, and stores
 * the owner's god skill level on the summon. OnInit sets the template's over-anger recovery to
 * zero and keeps the owner's first passive with SkillID 99999 in bufSkill. The hit handler leaves
 * the battle parameters alone and returns 0.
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
    //神技
    class Skill_31001 : UnitSkill
    {
        /// <summary>
        /// The SkillID property returns this value. It is static, so every instance shares it.
        /// </summary>
        public static int _SkillID = 31001;
        public GameSkill bufSkill = null;

        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Forty entries that start at 0.20 and rise by 0.01 to 0.59.
        /// </summary>
        private float[] Coefficient = new float[] 
        { 0.2f, 0.21f, 0.22f, 0.23f, 0.24f, 0.25f, 0.26f, 0.27f, 0.28f, 0.29f
            ,0.30f,0.31f,0.32f, 0.33f, 0.34f, 0.35f, 0.36f, 0.37f, 0.38f, 0.39f
            ,0.40f,0.41f,0.42f, 0.43f, 0.44f, 0.45f, 0.46f, 0.47f, 0.48f, 0.49f
            ,0.50f,0.51f,0.52f, 0.53f, 0.54f, 0.55f, 0.56f, 0.57f, 0.58f, 0.59f};
        public Skill_31001()
            : base()
        {

        }
        /// <summary>
        /// Runs when the skill is set up. If the template's Properties are ZaldaraSkillProperties,
        /// it sets their over-anger recovery to zero, then it scans the owner's passive skills.
        /// </summary>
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
                    // This forces the value to 0, whatever the template data held.
                    prop.SkillOverAngerRecover = 0;
                }
            }
            // Keeps the first passive whose SkillID is 99999. If the list is null or has no such
            // entry, bufSkill stays null.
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
            return 0;
        }

        /// <summary>
        /// Reads each stat from the owner's MirrorProp first. It then writes each one as the
        /// BasicValue of the matching entry in the summon's ServerData.Prop, before the summon uses
        /// summonInfo.
        /// </summary>
        protected override bool OnSummonUnit(ZaldaraVirtual owner, SummonUnit summon, ref UnitInfo summonInfo, GameSkill gs)
        {
            //得到属性
            ZaldaraUnitProperties ownerpp = owner.mUnit.Info.Properties as ZaldaraUnitProperties;
            // This cast must succeed. The writes below assume the summon's properties are
            // ZaldaraUnitProperties.
            ZaldaraUnitProperties pp = summonInfo.Properties as ZaldaraUnitProperties;
            // The values are read once, when the summon is made. Later changes to the owner do not
            // reach the summon through this method.
            int atk = owner.MirrorProp.getPropValue(ExtraPropType.atk);
            int matk_1 = owner.MirrorProp.getPropValue(ExtraPropType.mag);
            int rate_1 = owner.MirrorProp.getPropValue(ExtraPropType.decrease_defence_rate);

            int hit = owner.MirrorProp.getPropValue(ExtraPropType.hit);
            int max_anger = owner.MirrorProp.getPropValue(ExtraPropType.max_anger);
            int miss = owner.MirrorProp.getPropValue(ExtraPropType.miss);
            int improve_skill_damage = owner.MirrorProp.getPropValue(ExtraPropType.improve_skill_damage);
            int critical = owner.MirrorProp.getPropValue(ExtraPropType.critical);
            int speed = owner.MirrorProp.getPropValue(ExtraPropType.speed);
            int cut_anger = owner.MirrorProp.getPropValue(ExtraPropType.cut_anger);
            int double_attack = owner.MirrorProp.getPropValue(ExtraPropType.double_attack);
            //设置属性
            ExtraPropList p;

            p = pp.ServerData.Prop.getPropList(ExtraPropType.atk);
            p.BasicValue = atk;
            p = pp.ServerData.Prop.getPropList(ExtraPropType.mag);
            p.BasicValue = matk_1;
            p = pp.ServerData.Prop.getPropList(ExtraPropType.decrease_defence_rate);
            p.BasicValue = rate_1;
            p = pp.ServerData.Prop.getPropList(ExtraPropType.hit);
            p.BasicValue = hit;

            p = pp.ServerData.Prop.getPropList(ExtraPropType.max_anger);
            // This is integer math, and the multiply comes before the divide. For example,
            // max_anger 150 gives 150*20/100 = 30. If 20/100 were done first it would be 0, and
            // every summon would get 0.
            p.BasicValue = max_anger * 20/100;
            p = pp.ServerData.Prop.getPropList(ExtraPropType.anger);
            // Current anger starts equal to the reduced maximum, so the summon begins full at a
            // fifth of the owner's cap.
            p.BasicValue = max_anger * 20/100;
            p = pp.ServerData.Prop.getPropList(ExtraPropType.miss);
            p.BasicValue = miss;
            p = pp.ServerData.Prop.getPropList(ExtraPropType.improve_skill_damage);
            p.BasicValue = improve_skill_damage;
            p = pp.ServerData.Prop.getPropList(ExtraPropType.critical);
            p.BasicValue = critical;
            p = pp.ServerData.Prop.getPropList(ExtraPropType.speed);
            p.BasicValue = speed;
            p = pp.ServerData.Prop.getPropList(ExtraPropType.cut_anger);
            p.BasicValue = cut_anger;
            p = pp.ServerData.Prop.getPropList(ExtraPropType.double_attack);
            p.BasicValue = double_attack;
            // Puts the owner's GodSkillLv into god_attr_2. Skill_5100110 and Skill_600202 read
            // this property back as the level that picks their Coefficient entry.
            p = pp.ServerData.Prop.getPropList(ExtraPropType.god_attr_2);
            p.BasicValue = ownerpp.ServerData.godData.GodSkillLv;

            

            // Returns true in every case; nothing in this method rejects the summon.
            return true;
        }
    }
}
