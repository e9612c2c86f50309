/*
 * Defines skill 340303. On init it zeroes SkillOverAngerRecover on the skill template and stores
 * the unit's first passive with SkillID 99999. On each hit it turns the attacker's magical attack
 * into the physical attack input with damage coefficient 3.5.
 */
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using SyteVio.DllInit;


namespace SyteVio.CustomSkill
{
    class Skill_340303 : UnitSkill
    {
        /// <summary>
        /// Holds the first UnitPassive entry with SkillID 99999, or null if none matched.
        /// </summary>
        public GameSkill bufSkill;
        public Skill_340303() { }
        #region 技能初始化
        protected  override void   OnInit(GameSkill info,  ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties mProp = unit.mProp;
                if (mProp != null)
                {
                }
            }
            if (template != null)
            {
               // A null result from the as cast skips the zeroing, so templates with other
               // property types keep their value.
               ZaldaraSkillProperties mProp = template.Properties as ZaldaraSkillProperties;
               if (info != null)
               {
               }
                if (mProp != null)
                {
                    mProp.SkillOverAngerRecover = 0;
                }
            }
            //扫描单位被动技能，查找增益系列的技能
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Only the first match is kept, because the loop breaks as soon as it stores one.
                foreach (GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }
        #endregion
        #region 技能ID
        public static int _SkillID = 340303;
        public override int SkillID  {
            get 
            {
                return _SkillID;
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // Example: MagicalAttack 600 yields PhyAtk 600 and MagicAtk 0, with coefficient 3.5
            // set on the same by-ref params the caller reads back.
            int MAtk = attacker.MirrorProp.getPropValue(ExtraPropType.MagicalAttack);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = MAtk;
            battleExtraParms.DamageCoefficient = 3.5f;
            return 0;
        }
        #endregion
    }
}
