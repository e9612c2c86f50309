/*
 * Gives skill 400151 its setup and per-hit handling as a UnitSkill. OnInit sets
 * SkillOverAngerRecover to 0 on the template's properties and caches a passive in bufSkill. Each
 * hit removes 5% of the target's current HP directly on its unit and adds buff 30033 to the
 * attacker. BattleExtraParams is left exactly as the caller passed it.
 */
namespace SyteVio.CustomSkill
{
    #region ---ų---
    using CommonAI.Zone;
    using CommonAI.Zone.MainTask;
    using CommonAI.Zone.Helper;
    using CommonAI.Zone.Formula;
    using CommonLang;
    using CommonAI.Tool;
    using CommonAI;


    using ZaldaraCommon.Plugins;
    using ZaldaraCommon.Plugins.AStar;
    using ZaldaraCommon.Plugins.Filter;
    using ZaldaraCommon.Plugins.IMessaging;
    using ZaldaraCommon.Plugins.Locate;
    using ZaldaraCommon.Plugins.LuaExtend;
    using ZaldaraCommon.Plugins.ZoneExtend.EquipSystem;
    using ZaldaraCommon.Plugins.GuildSystem;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
    using static ZaldaraCommon.Plugins.ExtraPropList;
    using LuaInterface;
    #endregion

    /// <summary>
    /// SkillID: 400151
    /// Name:Լһ³ʼ
    /// </summary>
    internal class Skill_400151 : UnitSkill
    {
        /// <summary>
        /// Set by OnInit to the first passive with SkillID 99999. It stays null if none is found or
        /// UnitPassive is null.
        /// </summary>
        public GameSkill bufSkill = null;
        #region ---ʼºͷ---

        public Skill_400151()
            : base()
        { }

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var currProp = unit.mProp;
                if (currProp != null)
                {
                }
            }

            if (template != null)
            {
                var pros = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (pros != null)
                {
                    // Reached only when template is non-null and Properties is a
                    // ZaldaraSkillProperties.
                    pros.SkillOverAngerRecover = 0;
                }
            }
            // unit.mProp is dereferenced without a guard, so unit, mProp, ServerData and Skills
            // must be non-null.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        // The break keeps the first match only.
                        break;
                    }
                }
            }
            
        }

        public override int SkillID
        {
            get { return _SkillID; }
        }

        /// <summary>
        /// ߴԪ
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {

            // Uses the hitter's HP before the hit and truncates the 5%: CurrentHP 1234
            // gives 1234 * 5 / 100 = 61, so CurrentHP becomes 1173.
            int currentHP = hitter.mUnit.CurrentHP;
            // Integer division drops the fraction, so under 20 HP nothing is lost. For example, 19
            // * 5 / 100 = 0.
            int subHP = currentHP * 5 / 100;
            // HP is written straight to the target's unit rather than through battleExtraParms.
            hitter.mUnit.CurrentHP = currentHP - subHP;


            // On every hit the attacker gains buff 30033, with itself passed as the source unit.
            attacker.mUnit.addBuff(30033, attacker.mUnit, false);

            return 0;
        }
        #endregion
        public static int _SkillID = 400151; // 400151 ׵ DB Table[SkillTable] ļSkillIDֶ 
    }
}
