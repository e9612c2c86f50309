/*
 * On each hit, gives the caster two timed buffs. One is a shield sized from the caster's maximum
 * life and skill level; the other has its BuffPer set to 100. Both buff templates are cloned from
 * the unit's template set on the first hit, cached in fields, then rewritten and re-added on later
 * hits. OnInit zeroes the skill template's SkillOverAngerRecover and stores, in bufSkill, the
 * unit's passive skill whose SkillID is 99999.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraBuffTemplate.BuffAttribute;


namespace SyteVio.CustomSkill
{
    class Skill_23041 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill
    {
        public GameSkill bufSkill;
        
        int[] SkillDamage = new int[]  {10,20,30,40,50};
        float[] Coefficient = new float[] { 1.20f,1.275f,1.350f,1.425f,1.5f};
        /// <summary>
        /// Shield fraction of maximum life, indexed by skill level - 1. It has 40 entries, so it
        /// covers levels 1 to 40, rising by 0.004 from 0.08 to 0.236.
        /// </summary>
        float[] hpper = new float[] { 0.08f, 0.084f, 0.088f, 0.092f, 0.096f, 0.10f, 0.104f, 0.108f, 0.112f, 0.116f, 0.12f, 0.124f, 0.128f, 0.132f, 0.136f, 0.14f, 0.144f, 0.148f, 0.152f, 0.156f, 0.16f, 0.164f, 0.168f, 0.172f, 0.176f, 0.18f, 0.184f, 0.188f, 0.192f, 0.196f, 0.2f, 0.204f, 0.208f, 0.212f, 0.216f, 0.22f, 0.224f, 0.228f, 0.232f, 0.236f };
        /// <summary>
        /// Cached clone of buff 51024, one per skill object, so each hit overwrites its shield
        /// value.
        /// </summary>
        BuffTemplate buf = null;
        BuffTemplate buf1 = null;
        public static int _SkillID = 23041;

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

            // Stops at the first passive with SkillID 99999; if none matches, bufSkill keeps its
            // previous value.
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
            var maxLife = attacker.MirrorProp.getPropValue(ExtraPropType.MaxLife);

            if (buf == null)
                buf = attacker.mUnit.Templates.GetBuff(51024).Clone() as BuffTemplate;

            if (buf != null)
            {
                ZaldaraBuffProperties pro = buf.Properties as ZaldaraBuffProperties;
                // Shield scales with max life. For example, 10000 max life at level 1 gives 10000
                // * 0.08 = 800, and at level 40 gives 2360. The int cast truncates any fraction.
                pro.BuffAttributes.ShieldHP = (int)(maxLife * hpper[gs.SkillLevel - 1]);
                buf.LifeTimeMS = 10000;
                attacker.RegistSendBuff(buf);
            }

            if (buf1 == null)
                buf1 = attacker.mUnit.Templates.GetBuff(51006).Clone() as BuffTemplate;

            if (buf1 != null)
            {
                ZaldaraBuffProperties pro = buf1.Properties as ZaldaraBuffProperties;
                pro.BuffAttributes.BuffPer = 100;
                buf1.LifeTimeMS = 10000;
                attacker.RegistSendBuff(buf1);
            }

            // Both buffs go on the attacker itself, with the attacker as source, after being
            // passed to RegistSendBuff.
            attacker.mUnit.addBuff(buf, attacker.mUnit);
            attacker.mUnit.addBuff(buf1, attacker.mUnit);

            return 0;
        }

    }
}
