/*
 * Grants the attacker three timed self-buffs each time this skill lands a hit. OnInit runs first:
 * it zeroes the template's over-anger recovery and stores the unit's passive skill 99999 in
 * bufSkill. On the first hit, OnHitProcess clones buff templates 51019, 51029 and 51015 into
 * fields. On every hit it rewrites their strength and lifetime, registers each through
 * RegistSendBuff, and adds all three to the attacker's own unit. The clones live as long as this
 * skill object, so later hits reuse and overwrite the same three templates.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using CommonAI.Zone.Utility;
using CommonAI.Plugins;

using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Properties;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using static ZaldaraCommon.Plugins.ExtraPropList;

/// <summary>
/// skill 21092
/// </summary>
namespace SyteVio.CustomSkill
{
    class Skill_21092 : UnitSkill
    {

        public static int _SkillID = 21092;
        public GameSkill bufSkill;

        BuffTemplate buf1 = null;
        BuffTemplate buf2 = null;
        BuffTemplate buf3 = null;
        /// <summary>
        /// BuffPer values for buffs 51019 and 51029, indexed by SkillLevel - 1: level 1 gives 80,
        /// level 10 gives 170, level 40 gives 470. The 40 entries cover levels 1 to 40; any other
        /// level throws IndexOutOfRangeException.
        /// </summary>
        private int[] defper = new int[] { 80, 90, 100, 110, 120, 130, 140, 150, 160, 170,
                                           180, 190, 200, 210, 220, 230, 240, 250, 260, 270,
                                           280, 290, 300, 310, 320, 330, 340, 350, 360, 370,
                                           380, 390, 400, 410, 420, 430, 440, 450, 460, 470 };
        /// <summary>
        /// Zeroes SkillOverAngerRecover only when the template's properties are
        /// ZaldaraSkillProperties. It then keeps the first passive skill whose SkillID is 99999; if
        /// there is no match, or the passive list is null, bufSkill is left unchanged.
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
            //2,获取50%闪避
            if (buf1 == null)
            {
                // The clone is made only once; afterwards the field holds it, so GetBuff and Clone
                // are skipped on later hits.
                buf1 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51019).Clone();//实现方式是修改Buff的属性

            }
            if (buf1 != null)
            {
                //直接修改数值，加临时变量的值
                ZaldaraBuffProperties prop = (ZaldaraBuffProperties)buf1.Properties;
                // This uses the same level lookup as buf3 below, so both buffs always carry an
                // equal BuffPer at a given level.
                prop.BuffAttributes.BuffPer = defper[gs.SkillLevel - 1];
                // The lifetime is reset to 7000 ms on every hit because the cached clone is
                // reused.
                buf1.LifeTimeMS = 7000;
                attacker.RegistSendBuff(buf1);

            }
            //3,增加战意
            if (buf3 == null)
            {
                buf3 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51029).Clone();
            }
            if (buf3 != null)
            {
                ZaldaraBuffProperties prop = (ZaldaraBuffProperties)buf3.Properties;
                prop.BuffAttributes.BuffPer = defper[gs.SkillLevel - 1];
                buf3.LifeTimeMS = 7000;
                attacker.RegistSendBuff(buf3);


            }
            //4，增加护盾
            if (buf2 == null)
            {
                buf2 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51015).Clone();
            }
            if (buf2 != null)
            {
                ZaldaraBuffProperties prop = (ZaldaraBuffProperties)buf2.Properties;
                // Unlike the other two buffs, this one keeps its template BuffPer; only its 7000
                // ms lifetime is set.
                buf2.LifeTimeMS = 7000;
                attacker.RegistSendBuff(buf2);


            }


            // All three buffs are applied only after each has been prepared, with the attacker's
            // unit as both target and source.
            attacker.mUnit.addBuff(buf1, attacker.mUnit, false);
            attacker.mUnit.addBuff(buf2, attacker.mUnit, false);
            attacker.mUnit.addBuff(buf3, attacker.mUnit, false);

            // Returns 0 on every path.
            return 0;
        }
        #endregion




    }
}
