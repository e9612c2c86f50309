namespace SyteVio.CustomSkill
{
    #region ---ų---
    using CommonAI.Zone;
    using ZaldaraCommon.Plugins;
    using static ZaldaraCommon.Plugins.ExtraPropList;

    using ZaldaraCommon.Plugins.LuaExtend;
    using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
    using CommonAI.Zone.Formula;
    #endregion

    /// <summary>
    /// SkillID: 350355
    /// Name:
    /// </summary>
    internal class Skill_350355  :UnitSkill
    {
        /// <summary>
        /// Set by OnInit to the first passive with SkillID 99999. It stays null when none is
        /// present or the list is null.
        /// </summary>
        public GameSkill bufSkill = null;
        #region ---ʼºͷ---

        public Skill_350355()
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
                    // Reached only when template is non-null and its Properties casts to
                    // ZaldaraSkillProperties.
                    pros.SkillOverAngerRecover = 0;
                }
            }
            // Needs unit, mProp, ServerData and Skills non-null; only UnitPassive is null-checked.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        // Stops at the first matching passive, so duplicates are ignored.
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
            // Read from MirrorProp, not mProp.
            int value = attacker.MirrorProp.getPropValue(ExtraPropType.ep_ratio_magatk);
            battleExtraParms.MagicAtk = value;
            battleExtraParms.PhyAtk = 0;

            // Set on the ref parameter, where the caller reads it with MagicAtk and PhyAtk.
            battleExtraParms.DamageCoefficient = 0.5f;


            return 0;
        }
        
        #endregion
        public static int _SkillID = 350355; // 350355 ׵ DB Table[SkillTable] ļSkillIDֶ 
    }
}
