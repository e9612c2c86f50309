/*
 * Defines skill 340541. On init it zeroes SkillOverAngerRecover on the template and stores the
 * first passive with SkillID 99999. On each hit it sets the damage coefficient to 0 and passes a
 * fixed -1750 to the target's AddHP.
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
    class Skill_340541 : UnitSkill
    {
        /// <summary>
        /// Set by OnInit to the first passive with SkillID 99999. It stays null when there is no
        /// match.
        /// </summary>
        public GameSkill bufSkill;
        public Skill_340541() { }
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
               // mProp is null for other property types, so the zeroing below only reaches
               // ZaldaraSkillProperties.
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
                // The break keeps the first match and ignores later duplicates.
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
        public static int _SkillID = 340541;
        public override int SkillID  {
            get 
            {
                return _SkillID;
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            
            // PhyAtk and MagicAtk are left as the caller supplied them, and only the coefficient
            // changes.
            battleExtraParms.DamageCoefficient = 0f;
            // A fixed -1750 goes to AddHP whatever the target's stats, with the attacker's unit as
            // the source.
            hitter.mUnit.AddHP(-1750, attacker.mUnit);
            return 0;
        }
        #endregion
    }
}
