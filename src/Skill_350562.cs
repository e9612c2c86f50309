/*
 * On each hit, adds one of three buffs to the target, chosen by a random roll. OnInit zeroes
 * SkillOverAngerRecover on the template's properties and caches the first passive with SkillID
 * 99999 in bufSkill. OnHitProcess leaves battleExtraParms untouched, draws an integer from the
 * instance's Random and maps it to a buff ID by band.
 */
using System;
using CommonAI.Utility.Event;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using CommonAI.Zone.Instance.Wipe;
using static ZaldaraCommon.Plugins.ExtraPropList;

namespace SyteVio.CustomSkill
{
    class Skill_350562 : UnitSkill
    {
        public static int _SkillID = 350562;
        public GameSkill bufSkill;
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var u = unit.mProp;
                if (u != null)
                {
                }
            }
            if (template != null)
            {
                var t = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (t != null)
                {
                    t.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var data in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (data.SkillID == 99999)
                    {
                        bufSkill = data;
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
        /// <summary>
        /// One Random per skill instance, so successive hits draw from one sequence instead of
        /// creating a new generator per call.
        /// </summary>
        Random r = new Random();
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, CommonAI.Zone.Formula.AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // The upper bound of Next is exclusive, so a is in 1..99.
            int a = r.Next(1,100);
            // a from 70 to 99, 30 of the 99 values, adds 61008.
            if (!(a < 70))
            {
                // The hitter is both receiver and source of the buff.
                hitter.mUnit.addBuff(61008, hitter.mUnit);
            }
            // a from 40 to 69, another 30 values; the bands do not overlap, so exactly one buff is
            // added per hit.
            if (40 <= a && a < 70)
            {
                hitter.mUnit.addBuff(61009, hitter.mUnit);
            }
            // a from 1 to 39, 39 values; e.g. a = 12 fails both earlier tests and lands here.
            if (0 < a && a < 40)
            {
                hitter.mUnit.addBuff(610010, hitter.mUnit);
            }
            return 0;
        }
    }
}
