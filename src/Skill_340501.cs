/*
 * Defines skill 340501. On init it zeroes SkillOverAngerRecover on the template and stores the
 * first passive with SkillID 99999. On each hit it routes the attacker's magical attack into the
 * physical attack slot at damage coefficient 1.25.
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
    class Skill_340501 : UnitSkill
    {
        /// <summary>
        /// Set by OnInit from the unit's passives. It stays null when no entry has SkillID 99999.
        /// </summary>
        public GameSkill bufSkill;
        public Skill_340501() { }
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
               // Other property types make the cast return null, and then the anger recovery is
               // not zeroed.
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
        public static int _SkillID = 340501;
        /// <summary>
        /// SkillID only reads the static field, so all instances report 340501 and share any change
        /// to it.
        /// </summary>
        public override int SkillID  {
            get 
            {
                return _SkillID;
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // Example: MagicalAttack 400 gives PhyAtk 400 and MagicAtk 0 at coefficient 1.25,
            // written into the caller's params by ref.
            int MAtk = attacker.MirrorProp.getPropValue(ExtraPropType.MagicalAttack);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = MAtk;
            battleExtraParms.DamageCoefficient = 1.25f;
            return 0;
        }
        #endregion
    }
}
