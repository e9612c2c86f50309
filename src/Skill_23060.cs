/*
 * Builds a summoned unit's stats from its owner. When the skill summons, OnSummonUnit copies the
 * owner's current attack, defence, strength, juice, hits and dodge into the summon's base property
 * values and sets its level to the skill level. OnHitProcess changes nothing and returns 0, so
 * hits from this skill get no extra battle parameters here. OnInit does the same as in the other
 * skills in this folder.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraBuffTemplate.BuffAttribute;


namespace SyteVio.CustomSkill
{
    class Skill_23060 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill
    {
        public GameSkill bufSkill;
        
        int[] SkillDamage = new int[]  {10,20,30,40,50,60,70,80,90,100};
        float[] Coefficient = new float[]{0.15f,0.156f,0.162f,0.168f,0.174f,0.18f,0.186f,0.192f,0.198f,0.204f,0.21f,0.216f,0.222f,0.228f,0.234f,0.24f,0.246f,0.252f,0.258f,0.264f,0.27f,0.276f,0.282f,0.288f,0.294f,0.3f,0.306f,0.312f,0.318f,0.324f,0.33f,0.336f,0.342f,0.348f,0.354f,0.36f,0.366f,0.372f,0.378f,0.384f};
        public static int _SkillID = 23060;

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
        

            return 0;
        }

        /// <summary>
        /// Reads the owner's values through MirrorProp and writes each as BasicValue into an
        /// ExtraPropList of the ServerData.Prop in summonInfo's properties, which are passed by
        /// ref. Returns true whenever it completes.
        /// </summary>
        protected override bool OnSummonUnit(ZaldaraVirtual owner, SummonUnit summon, ref UnitInfo summonInfo, GameSkill gs)
        {
            // These values are a snapshot of the owner's stats at summon time; this method does
            // not carry later changes to the owner over to the summon.
            var atk = owner.MirrorProp.getPropValue(ExtraPropType.Atk);
            var def = owner.MirrorProp.getPropValue(ExtraPropType.Def);
            var hp = owner.MirrorProp.getPropValue(ExtraPropType.Strength);
            var mp = owner.MirrorProp.getPropValue(ExtraPropType.Juice);
            var hits = owner.MirrorProp.getPropValue(ExtraPropType.Hits);
            var dodge = owner.MirrorProp.getPropValue(ExtraPropType.Dodge);

            // summonInfo.Properties must be a ZaldaraUnitProperties with ServerData set for the
            // writes below to succeed.
            ZaldaraUnitProperties prop = summonInfo.Properties as ZaldaraUnitProperties;
            // The owner's Atk is written into the summon's Intelligence list, not its Atk list.
            var patk = prop.ServerData.Prop.getPropList(ExtraPropType.Intelligence);
            patk.BasicValue = atk;
            ExtraPropList pdef = prop.ServerData.Prop.getPropList(ExtraPropType.Def);
            pdef.BasicValue = def;
            var plevel = prop.ServerData.Prop.getPropList(ExtraPropType.Level);
            // Summon level follows the skill level, not the owner's level; for example, a level 3
            // skill gives a level 3 summon.
            plevel.BasicValue = gs.SkillLevel;
            ExtraPropList pstrength = prop.ServerData.Prop.getPropList(ExtraPropType.Strength);
            pstrength.BasicValue = hp;
            ExtraPropList pjuice = prop.ServerData.Prop.getPropList(ExtraPropType.Juice);
            pjuice.BasicValue = mp;
            ExtraPropList phits = prop.ServerData.Prop.getPropList(ExtraPropType.Hits);
            phits.BasicValue = hits;
            ExtraPropList pdodge = prop.ServerData.Prop.getPropList(ExtraPropType.Dodge);
            pdodge.BasicValue = dodge;

            return true;
        }
    }
}
