/*
 * On each hit, prepares a shield for the caster and a timed buff for the target, then applies each
 * only for a matching spell template: 230421 puts the buff on the target, and 230422 puts the
 * shield on the caster. The shield is sized from the caster's maximum life and skill level. The
 * target buff's duration comes from CustomSkillInit.Dizzyupdate, using the caster's BuffAtk and
 * the target's DeBuffRes. Both templates are cloned once and cached in fields. OnInit does the
 * same as in Skill_23041.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraBuffTemplate.BuffAttribute;


namespace SyteVio.CustomSkill
{
    class Skill_23042 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill
    {
        public GameSkill bufSkill;
        
        int[] SkillDamage = new int[]  {10,20,30,40,50};
        float[] Coefficient = new float[] { 1.20f,1.275f,1.350f,1.425f,1.5f};
        /// <summary>
        /// Shield fraction of maximum life, indexed by skill level - 1, valid for levels 1 to 40.
        /// </summary>
        float[] hpper = new float[] { 0.08f, 0.084f, 0.088f, 0.092f, 0.096f, 0.10f, 0.104f, 0.108f, 0.112f, 0.116f, 0.12f, 0.124f, 0.128f, 0.132f, 0.136f, 0.14f, 0.144f, 0.148f, 0.152f, 0.156f, 0.16f, 0.164f, 0.168f, 0.172f, 0.176f, 0.18f, 0.184f, 0.188f, 0.192f, 0.196f, 0.2f, 0.204f, 0.208f, 0.212f, 0.216f, 0.22f, 0.224f, 0.228f, 0.232f, 0.236f };
        /// <summary>
        /// Cached clone of buff 51025, the shield, rewritten on every hit.
        /// </summary>
        BuffTemplate buf = null;
        /// <summary>
        /// Cached clone of buff 52003, whose LifeTimeMS is recomputed on each hit for the current
        /// target.
        /// </summary>
        BuffTemplate buf1 = null;
        public static int _SkillID = 23042;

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
            var maxLife = attacker.MirrorProp.getPropValue(ExtraPropType.MaxLife);

            if (buf == null)
                buf = attacker.mUnit.Templates.GetBuff(51025).Clone() as BuffTemplate;

            if (buf != null)
            {
                ZaldaraBuffProperties pro = buf.Properties as ZaldaraBuffProperties;
                // ShieldHP is recomputed on every hit, even when the spell will not add the
                // shield. For example, 20000 max life at level 5 gives 20000 * 0.096 = 1920.
                pro.BuffAttributes.ShieldHP = (int)(maxLife * hpper[gs.SkillLevel - 1]);
                buf.LifeTimeMS = 10000;
                attacker.RegistSendBuff(buf);
            }


            if (buf1 == null)
                buf1 = attacker.mUnit.Templates.GetBuff(52003).Clone() as BuffTemplate;

            if (buf1 != null)
            {
                // Duration depends on both sides: the caster's BuffAtk and the hitter's DeBuffRes,
                // with 1000 passed to Dizzyupdate as the base time.
                var buffatk = attacker.MirrorProp.getPropValue(ExtraPropType.BuffAtk);
                var debuffatk = hitter.MirrorProp.getPropValue(ExtraPropType.DeBuffRes);
                var time = 1000;
                buf1.LifeTimeMS = (SyteVio.DllInit.CustomSkillInit.Dizzyupdate(buffatk, debuffatk,time));
                attacker.RegistSendBuff(buf1);
                // A hit with no FromSpell, or from any spell other than 230421, registers the buff
                // but does not add it to the target.
                if (source.FromSpell != null)
                {
                    var spell = source.FromSpell;
                    if (spell.TemplateID == 230421)
                    {
                        if (gs != null)
                        {
                            hitter.mUnit.addBuff(buf1, attacker.mUnit);
                        }
                    }
                }
            }
            // A spell has one TemplateID, so this check and the one above let a single hit apply
            // at most one of the two buffs.
            if (source.FromSpell != null)
            {
                var spell = source.FromSpell;
                if (spell.TemplateID == 230422)
                {
                    if (gs != null)
                    {
                        // The shield goes on the attacker, with the attacker as its source.
                        attacker.mUnit.addBuff(buf, attacker.mUnit);
                    }
                }
            }

            return 0;
        }

    }
}
