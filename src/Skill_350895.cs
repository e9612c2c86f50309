/*
 * Implements a skill that summons a unit and also strikes. Its hits move the caster's magic attack
 * into physical attack at coefficient 1.5. When it summons, OnSummonUnit copies the owner's stats
 * onto the new unit. It reads nine values from the owner's MirrorProp, then writes them as
 * BasicValue on property lists fetched from the summon's ServerData. Strength is scaled to 20
 * percent, and the fixed level is taken from the skill level. OnInit clears anger recovery and
 * caches a passive with ID 99999.
 */
namespace SyteVio.CustomSkill
{
    using CommonAI.Zone;
    using CommonAI.Zone.Common;
    using CommonAI.Zone.Formula;
    using ZaldaraCommon.Plugins;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

    internal class Skill_350895 : UnitSkill
    {
        public GameSkill bufSkill;

        /// <summary>
        /// Zeroes anger recovery when the template carries ZaldaraSkillProperties, then records the
        /// first passive with ID 99999, if any.
        /// </summary>
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (template != null)
            {
                ZaldaraSkillProperties properties = template.Properties as ZaldaraSkillProperties;
                if (properties != null)
                {
                    properties.SkillOverAngerRecover = 0;
                }
            }
            // Only the passive list is null-checked; the unit and its server data chain must be
            // present.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skill in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skill.SkillID == 99999)
                    {
                        this.bufSkill = skill;
                        // Stops at the first matching passive, so later duplicates are ignored.
                        break;
                    }
                }
            }
        }

        public override int SkillID =>_SkillID;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int magicAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.MagicAtk);
            battleExtraParms.MagicAtk = 0;
            // MagicAtk 400, for instance, becomes PhyAtk 400 with MagicAtk 0 and coefficient 1.5;
            // the target is not checked.
            battleExtraParms.PhyAtk = magicAtk;
            battleExtraParms.DamageCoefficient = 1.5f;
            return 0;
        }

        protected override bool OnSummonUnit(ZaldaraVirtual owner, SummonUnit summon, ref UnitInfo summonInfo, GameSkill gs)
        {
            // Every owner value is read up front from MirrorProp, before any write to the summon's
            // lists.
            int maxHP = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.MAXHP);
            int maxMP = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.MAXMP);
            int str = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.STR);
            int sta = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.STA);
            int arts = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.ARTS);
            int pot = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.POT);
            int mdef = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.MDEF);
            int pdef = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PDEF);
            int speed = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.SPEED);
            // The summon's properties must be ZaldaraUnitProperties. Any other type gives null,
            // and the next line throws.
            ZaldaraUnitProperties properties = summonInfo.Properties as ZaldaraUnitProperties;
            ExtraPropList magicAtkList = properties.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.MagicAtk);
            magicAtkList.BasicValue = maxHP;
            ExtraPropList mpList = properties.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.MP);
            mpList.BasicValue = maxMP;
            ExtraPropList strList = properties.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.STR);
            // The multiply happens before the divide, so the integer result truncates: STR 37
            // gives 740 / 100 = 7, and any STR below 5 gives 0. A STR above int.MaxValue / 20
            // overflows in the multiplication. The Strength list below gets the same value.
            strList.BasicValue = (str * 20) / 100;
            ExtraPropList strengthList = properties.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.Strength);
            strengthList.BasicValue = (str * 20) / 100;
            ExtraPropList staList = properties.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.STA);
            // STA, and after it ARTS, POT, MDEF, PDEF and SPEED, are copied one to one with no
            // scaling.
            staList.BasicValue = sta;
            ExtraPropList artsList = properties.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.ARTS);
            artsList.BasicValue = arts;
            ExtraPropList levelList = properties.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.FIXEDLVL);
            // The summon's fixed level follows the level of the summoning skill (gs), not any
            // owner stat.
            levelList.BasicValue = gs.SkillLevel;
            ExtraPropList potList = properties.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.POT);
            potList.BasicValue = pot;
            ExtraPropList mdefList = properties.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.MDEF);
            mdefList.BasicValue = mdef;
            ExtraPropList pdefList = properties.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.PDEF);
            pdefList.BasicValue = pdef;
            ExtraPropList speedList = properties.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.SPEED);
            speedList.BasicValue = speed;
            return true;
        }


        public static int _SkillID = 350895;
    }
}
