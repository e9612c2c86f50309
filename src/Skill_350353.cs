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
    /// SkillID: 350353
    /// Name:
    /// </summary>
    internal class Skill_350353  :UnitSkill
    {
        /// <summary>
        /// Set by OnInit to the first passive with SkillID 99999. It stays null when none exists.
        /// </summary>
        public GameSkill bufSkill = null;
        #region ---ʼºͷ---

        public Skill_350353()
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
                    // Reached only when template is non-null and Properties casts to
                    // ZaldaraSkillProperties.
                    pros.SkillOverAngerRecover = 0;
                }
            }
            // Needs unit, mProp, ServerData and Skills non-null; only UnitPassive is checked.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        // First match wins.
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
            int value = attacker.MirrorProp.getPropValue(ExtraPropType.ep_ratio_magatk);
            battleExtraParms.MagicAtk = value;
            battleExtraParms.PhyAtk = 0;

            // This is the result whenever FromSpell is null, gs is null, or the template ID
            // matches neither check below.
            battleExtraParms.DamageCoefficient = 0.0f;
            SpellTemplate cMethod = source.FromSpell;
            if (cMethod != null)
            {
                if (cMethod.TemplateID == 3503531)
                {
                    if (gs != null)
                    {
                        // MP is cut to 20% and truncated by the int cast. For example, 537 MP
                        // gives (int)(0.2f * 537) = 107. The coefficient stays 0 on this path.
                        int currentMP = hitter.mUnit.CurrentMP;
                        hitter.mUnit.CurrentMP = (int)(0.2f * currentMP);
                        battleExtraParms.DamageCoefficient = 0f;
                    }
                }

                // Checked independently of the first template; it only changes the coefficient and
                // leaves MP alone.
                if (cMethod.TemplateID == 3503532)
                {
                    if (gs != null)
                    {
                        // Like the MP branch, this applies only when gs is non-null; otherwise the
                        // coefficient stays 0.
                        battleExtraParms.DamageCoefficient = 11f;
                    }
                }
            }
            

            return 0;
        }
        
        #endregion
        public static int _SkillID = 350353; // 350353 ׵ DB Table[SkillTable] ļSkillIDֶ 
    }
}
