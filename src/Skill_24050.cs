/*
 * A skill with two hooks that follow OnInit. OnHitProcess sets only a damage coefficient for the
 * skill's hits. OnSummonUnit builds the summoned unit's base stats from the owner's current final
 * stats and returns true. OnInit zeroes the template's anger recovery and keeps the caster's
 * passive with SkillID 99999 in bufSkill. The summon takes the owner's attack, defense, accuracy
 * and dodge values one to one, plus 20% of the owner's max HP for both its max and current HP, and
 * the skill level as a property.
 */
using CommonAI;
using CommonAI.Data;
using CommonAI.IO;
using CommonAI.ZoneLang;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using CommonLang;

using ZaldaraCommon.Plugins;
using ZaldaraCommon.Network;
using ZaldaraCommon.DB;
using ZaldaraCommon.PVP;
using ZaldaraCommon.Registry;
using ZaldaraCommon.Zone;
using ZaldaraCommon.Zone.Level;
using ZaldaraCommon.Lang;
using ZaldaraCommon.BattleCourt;
using ZaldaraCommon.ServerObject;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_24050 : UnitSkill
    {
        public static int _SkillID = 24050;

        public GameSkill bufSkill;
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Read as Coefficient[SkillLevel - 1]; the value runs from 0.2 at level 1 to 0.59 at level
        /// 40 in steps of 0.01.
        /// </summary>
        private float[] Coefficient = new float[] {0.2f,0.21f,0.22f,0.23f,0.24f,0.25f,0.26f,0.27f,0.28f,0.29f,0.3f,0.31f,0.32f,0.33f,0.34f,0.35f,0.36f,0.37f,0.38f,0.39f,0.4f,0.41f,0.42f,0.43f,0.44f,0.45f,0.46f,0.47f,0.48f,0.49f,0.5f,0.51f,0.52f,0.53f,0.54f,0.55f,0.56f,0.57f,0.58f,0.59f};

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties prop = unit.mProp;
                if (prop != null)
                {
                }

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

            // Stores only the first passive with SkillID 99999 and leaves bufSkill unset when the
            // list is null.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (ZaldaraCommon.Plugins.GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        break;
                    }
                }
            }
             
            
        }

        public override int SkillID
        {
            get { return _SkillID; }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs
            , ref BattleExtraParams battleExtraParms)
        {

            // The two factors combine to 0.8 times the level entry, so level 1 gives 0.16 and
            // level 40 gives 0.472. MagicAtk and PhyAtk are not touched here.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f * 0.5f;

            
            return 0;
        }
        /// <summary>
        /// Copies the owner's final stats into the summon's base values before it spawns and
        /// returns true. The summon's properties must be ZaldaraUnitProperties, or the cast gives
        /// null and the first property lookup throws.
        /// </summary>
        protected override bool OnSummonUnit(ZaldaraVirtual owner, SummonUnit summon, ref UnitInfo summonInfo, GameSkill gs)
        {
            // All owner values are read from MirrorProp first. Each summon list's BasicValue is
            // then assigned below, which replaces its previous base value rather than adding to
            // it.
            int ma = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.FinalPremiumMagicAttack);
            int pa = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.FinalPhysicalAttack);
            int maxhp = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.HpMax);
            int spmax = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.SpMax);
            int phy= owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.Physicamgigdef);
            int mip=owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.MagicDefense);  
            int pip=owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PhysicalDefense);  
            int acc = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.Accuracy);
            int dodge = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.Dodge);
          
            // summonInfo comes in by ref, and the writes below go to the property lists reached
            // through its Properties.
            ZaldaraUnitProperties summonProp=  summonInfo.Properties as ZaldaraUnitProperties;
            var maex = summonProp.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.MagicAttack);
            maex.BasicValue=ma;
            var paex = summonProp.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.PhysicalAttack);
            paex.BasicValue=pa;
            var maxhpex = summonProp.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.HpMax);
            // Integer math: an owner HpMax of 12345 gives 12345 × 20 / 100 = 2469.
            maxhpex.BasicValue=maxhp *20/100;
            var hpex = summonProp.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.Hp);
            // Current HP gets the same 20% value as the max HP set just above.
            hpex.BasicValue=maxhp *20/100;
            var spmaxex = summonProp.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.SpMax);
            spmaxex.BasicValue=spmax;
            var hphpex = summonProp.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.Physicamgigdef);
            hphpex.BasicValue=phy;
           var Skill_Level = summonProp.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.SkillLevel);
           // The summon's SkillLevel property carries the level of the skill that summoned it.
           Skill_Level.BasicValue=gs.SkillLevel;
            var mipex = summonProp.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.MagicDefense);
            mipex.BasicValue=mip;
            var pipex = summonProp.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.PhysicalDefense);
            pipex.BasicValue=pip;
            var accex = summonProp.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.Accuracy);
            accex.BasicValue=acc;
            var dodgeex = summonProp.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.Dodge);
            dodgeex.BasicValue=dodge;
            // Returns true once every value has been written.
            return true;
        }
        
    }
}
