/*
 * Sets up skill 371005, whose damage coefficient grows with the distance between attacker and
 * target. At setup, OnInit clears SkillOverAngerRecover and caches a passive in bufSkill. On each
 * hit, magic attack goes into MagicAtk and physical attack is zeroed. The coefficient is the
 * attacker-to-target distance divided by 3, rounded to two decimals.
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
using System;


namespace SyteVio.CustomSkill
{
    class Skill_371005 : UnitSkill
    {
        /// <summary>
        /// Null until OnInit finds a passive with SkillID 99999.
        /// </summary>
        public GameSkill bufSkill;

        /// <summary>
        /// Sets SkillOverAngerRecover to 0, but only when the template's properties are
        /// ZaldaraSkillProperties. It then stores the first passive with SkillID 99999 in bufSkill.
        /// </summary>
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties mOwnerProp = unit.mProp;
                if (mOwnerProp != null)
                {
                }
            }
            if (template != null)
            {
                ZaldaraSkillProperties mProps = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (mProps != null)
                {
                    mProps.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // If no passive carries that ID, bufSkill keeps its current value.
                foreach (var item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (item.SkillID == 99999)
                    {
                        bufSkill = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Static backing value returned by SkillID, shared by every instance.
        /// </summary>
        public static int _SkillID = 371005;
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

            // Positions are read from both units at the moment of the hit, so the result reflects
            // where they stand then.
            float x = attacker.mUnit.X;
            float y = attacker.mUnit.Y;
            float x1 = hitter.mUnit.X;
            float y1 = hitter.mUnit.Y;

            float dis = CommonLang.CMath.getDistance(x, y, x1, y1);

            // dis / 9 * 3 equals dis / 3: distance 4.5 gives 1.5, distance 10 gives 3.33, and
            // distance 0 gives a coefficient of 0. Math.Round without a mode rounds midpoints to
            // even.
            battleExtraParms.DamageCoefficient =(float) Math.Round(dis / 9f * 3,2);

            return 0;
        }
    }
}
