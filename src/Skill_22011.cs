/*
 * Builds the same physical damage setup as skill 22010: Attack as PhyAtk, zero magic attack, and a
 * level coefficient times 1.2. Hits from spell templates 220111, 220112 and 220113 drop the
 * coefficient to a flat 0.08. Hits from 220111 also put buff 10005 on the target, with the
 * attacker as source. Skills 22021 and 22022 check for 10005 on their target and then remove it,
 * so this skill's hits enable their extra effects.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using CommonAI.Zone.Utility;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Properties;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using static ZaldaraCommon.Plugins.ExtraPropList;
using CommonAI.Plugins;

/// <summary>
/// skill 22011
/// </summary>
namespace SyteVio.CustomSkill
{
    class Skill_22011 : UnitSkill
    {

        public static int _SkillID = 22011;
        public GameSkill bufSkill;
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };//5
        //3.3.0版本技能伤害变更
        private float[] Coefficient = new float[] { 0.2f, 0.23f, 0.26f, 0.29f, 0.32f, 0.35f, 0.38f, 0.41f, 0.44f, 0.47f
                                                      , 0.5f, 0.53f, 0.56f, 0.59f, 0.62f, 0.65f, 0.68f, 0.71f, 0.74f, 0.77f
                                                      , 0.8f, 0.83f, 0.86f, 0.89f, 0.92f, 0.95f, 0.98f, 1.01f, 1.04f, 1.07f,
                                                          1.1f, 1.13f, 1.16f, 1.19f, 1.22f, 1.25f, 1.28f, 1.31f, 1.34f, 1.37f
                                                    };

        /// <summary>
        /// Zeroes SkillOverAngerRecover for ZaldaraSkillProperties templates, then stores the first
        /// passive with SkillID 99999 in bufSkill.
        /// </summary>
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var prop = unit.mProp;
                if (prop != null)
                {
                }
            }

            if (template != null)
            {
                var sprop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (sprop != null)
                {
                    sprop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var bs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    // Only the first passive with this SkillID is kept, because the loop breaks on
                    // it.
                    if (bs.SkillID == 99999)
                    {
                        bufSkill = bs;
                        break;
                    }
                }
            }

        }


        #region ISkill 成员
        public override int SkillID
        {
            get { return _SkillID; }
        }


        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int ATK = 1;
            ATK = attacker.MirrorProp.getPropValue(ExtraPropType.Attack);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = ATK;
            // Example: level 10 gives 0.47 * 1.2 = 0.564; levels outside 1 to 40 throw
            // IndexOutOfRangeException.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.2f;//扣减1.2倍

            SpellTemplate spell = source.FromSpell;

            // If there is no source spell, none of the overrides or the mark below apply.
            if (spell != null)
            {
                if (spell.TemplateID == 220111)//初始技能
                {
                    //4，此处计算附加计算系数
                    if (gs != null)
                    {

                        battleExtraParms.DamageCoefficient = 0.08f;
                        // Only template 220111 applies buff 10005; 220112 and 220113 just set the
                        // flat coefficient.
                        hitter.mUnit.addBuff(10005, attacker.mUnit, false);

                    }


                }

                if (spell.TemplateID == 220112)//初始技能
                {
                    if (gs != null)
                    {

                        battleExtraParms.DamageCoefficient = 0.08f;

                    }


                }

                if (spell.TemplateID == 220113)//初始技能
                {
                    if (gs != null)
                    {

                        battleExtraParms.DamageCoefficient = 0.08f;

                    }



                }

            }
            // Returns 0 on every path.
            return 0;
        }
        #endregion



    }
}
