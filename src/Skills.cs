/*
 * Defines custom unit skills, one class per skill, each overriding the UnitSkill hooks OnInit,
 * SkillID and OnHitProcess, and two of them also OnSummonUnit. OnInit gets the skill's template by
 * ref and its owning unit: it sets the template's anger recovery, then scans the unit's passive
 * skills for one ID and stores the match in bufSkill. On each hit, OnHitProcess reads the
 * attacker's attack from MirrorProp into BattleExtraParams, choosing the magic or the physical
 * channel, and sets DamageCoefficient, often from a per-level table read at SkillLevel - 1.
 * Several skills also grant the attacker MP or roll to add a cached buff to the target.
 * OnSummonUnit copies the owner's stats into the summon's base property values.
 */
using System;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using ExtraPropType = ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType;

namespace SyteVio.CustomSkill
{
    /// <summary>
    /// Magic hit: the attack passed on is the attacker's MagicATK with physical attack zeroed, at a
    /// fixed coefficient, and each hit grants the attacker MP.
    /// </summary>
    class Skill_23001 : UnitSkill
    {
            /// <summary>
            /// Set by OnInit to the first passive skill on the unit whose SkillID is 99999; it
            /// stays null when the unit has no such passive or its passive list is null.
            /// </summary>
            public GameSkill bufSkill;
            /// <summary>
            /// Static, so every instance of this class reports the same ID through SkillID; the
            /// property returns whatever this field holds at call time.
            /// </summary>
            public static int _SkillID = 23001;
            public override int SkillID
            {
                get
                {
                    return _SkillID;
                }
            }
            /// <summary>
            /// The template comes in by ref, so changes to its Properties apply to the template the
            /// caller holds. Because of the as-cast, a template whose Properties are some other
            /// type keeps its anger recovery unchanged.
            /// </summary>
            protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
            {
                if (unit != null)
                {
                    ZaldaraUnitProperties p = unit.mProp;
                }
                if (template != null)
                {
                    ZaldaraSkillProperties tp = template.Properties as ZaldaraSkillProperties;
                    if (tp != null)
                    {
                        tp.SkillOverAngerRecover = 0; // 技能怒气恢复
                    }
                }
                // The scan stops at the first match, so if the list holds several passives with ID
                // 99999 the earliest in list order wins; a null list leaves bufSkill as it was.
                if(unit.mProp.ServerData.Skills.UnitPassive !=null)
                {
                    foreach(GameSkill skillver in unit.mProp.ServerData.Skills.UnitPassive)
                    {
                        if(skillver.SkillID == 99999)
                        {
                            bufSkill = skillver;
                            break;
                        }
                    }
                }
            }
            /// <summary>
            /// Writes through battleExtraParms by ref instead of computing damage itself: the
            /// attack values and coefficient set here are what the caller receives after this
            /// returns.
            /// </summary>
            protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
            {
                int mag = 1;
                mag = attacker.MirrorProp.getPropValue(ExtraPropType.MagicATK);
                battleExtraParms.MagicAtk = mag;
                battleExtraParms.PhyAtk = 0;
                // 0.6 × 0.8 = 0.48, so the hit uses a coefficient of 0.48 on the magic attack
                // figure at every skill level, since gs is not read.
                battleExtraParms.DamageCoefficient = 0.6f * 0.8f;
                // Each hit adds 2 to the attacker's live unit MP; the addition is not clamped
                // here.
                attacker.mUnit.CurrentMP += 2;
                return 0;
            }

    }
    /// <summary>
    /// Physical hit: the attacker's PhysicalATK with magic attack zeroed, a fixed coefficient of
    /// 0.6 and 1 MP for the attacker per hit.
    /// </summary>
    class Skill_22001 : UnitSkill
    {
        public GameSkill bufSkill;
        public static int _SkillID = 22001;
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }
        /// <summary>
        /// Same init steps as Skill_23001: zero anger recovery, then keep the first passive with
        /// SkillID 99999 in bufSkill.
        /// </summary>
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties p = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties tp = template.Properties as ZaldaraSkillProperties;
                if (tp != null)
                {
                    tp.SkillOverAngerRecover = 0; // 技能怒气恢复
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skillver in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skillver.SkillID == 99999)
                    {
                        bufSkill = skillver;
                        break;
                    }
                }
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            battleExtraParms.MagicAtk = 0;
            // Set after MagicAtk is zeroed, so only the physical channel carries attack for this
            // hit.
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ExtraPropType.PhysicalATK);
            battleExtraParms.DamageCoefficient = 0.6f;
            attacker.mUnit.CurrentMP += 1;
            return 0;
        }

    }
    /// <summary>
    /// Magic hit whose coefficient grows with skill level, and which also fills a summoned unit's
    /// stats from its owner.
    /// </summary>
    class Skill_23062 : UnitSkill
    {
        public GameSkill bufSkill;
        public static int _SkillID = 23062;
        int[] SkillDamage = { 10, 20, 30, 40, 50, 60 ,70, 80, 90, 100 };
        /// <summary>
        /// Per-level table of 40 entries read at SkillLevel - 1, so valid levels are 1 to 40; level
        /// 0 or above 40 indexes out of range and throws. Entries rise by 0.006 per level, from
        /// 0.15 to 0.384.
        /// </summary>
        float[] Coefficient = { 0.15f, 0.156f, 0.162f, 0.168f, 0.174f, 0.18f, 0.186f, 0.192f, 0.198f, 0.204f, 0.21f, 0.216f,
        0.222f, 0.228f, 0.234f, 0.24f, 0.246f, 0.252f, 0.258f, 0.264f, 0.27f, 0.276f, 0.282f, 0.288f, 0.294f, 0.3f, 0.306f, 0.312f,
        0.318f, 0.324f, 0.33f, 0.336f, 0.342f, 0.348f, 0.354f, 0.36f, 0.366f, 0.372f, 0.378f, 0.384f
        };
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties p = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties tp = template.Properties as ZaldaraSkillProperties;
                if (tp != null)
                {
                    tp.SkillOverAngerRecover = 0; // 技能怒气恢复
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skillver in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skillver.SkillID == 99999)
                    {
                        bufSkill = skillver;
                        break;
                    }
                }
            }
        }
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int mag = 1;
            mag = attacker.MirrorProp.getPropValue(ExtraPropType.MagicATK);
            battleExtraParms.MagicAtk = mag;
            battleExtraParms.PhyAtk = 0;
            // Level 1 gives 0.15 × 1.6 = 0.24; level 40 gives 0.384 × 1.6 = 0.6144.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;

            return 0;
        }

        /// <summary>
        /// Copies six stats read from the owner's MirrorProp, plus the skill level, into the
        /// BasicValue of the summon's property lists. summonInfo is passed by ref, so the caller
        /// sees these changes. Returns true in every case.
        /// </summary>
        protected override bool OnSummonUnit(ZaldaraVirtual owner, SummonUnit summon, ref UnitInfo summonInfo, GameSkill gs)
        {
            // All values are read into ints up front, so the summon gets the owner's stats as they
            // stand when this runs; later changes to the owner do not reach it.
            int atk = owner.MirrorProp.getPropValue(ExtraPropType.MagicATK);
            int def = owner.MirrorProp.getPropValue(ExtraPropType.MagicDEF);
            int hitPoint = owner.MirrorProp.getPropValue(ExtraPropType.HitPoint);
            int critRate = owner.MirrorProp.getPropValue(ExtraPropType.CritRate);
            int magHurtDecrease = owner.MirrorProp.getPropValue(ExtraPropType.MagicHurtDecreaseRate);
            int phyHurtDecrease = owner.MirrorProp.getPropValue(ExtraPropType.PhysicalHurtDecreaseRate);
            // summonInfo.Properties is cast with "as", so if it is not ZaldaraUnitProperties, p is
            // null and the next line throws.
            ZaldaraUnitProperties p = summonInfo.Properties as ZaldaraUnitProperties;

            // The owner's MagicATK becomes the base value of the summon's PhysicalATK list, not of
            // its MagicATK list.
            ExtraPropList prop_MAG = p.ServerData.Prop.getPropList(ExtraPropType.PhysicalATK);
            prop_MAG.BasicValue = atk;
            ExtraPropList prop_MDF = p.ServerData.Prop.getPropList(ExtraPropType.MagicDEF);
            prop_MDF.BasicValue = def;
            // The summon's Level base is the skill level, not the owner's level: a level-5 skill
            // writes 5 here.
            ExtraPropList prop_SKILLLEVEL = p.ServerData.Prop.getPropList(ExtraPropType.Level);
            prop_SKILLLEVEL.BasicValue = gs.SkillLevel;
            ExtraPropList prop_HIT = p.ServerData.Prop.getPropList(ExtraPropType.HitPoint);
            prop_HIT.BasicValue = hitPoint;
            ExtraPropList prop_CRIT = p.ServerData.Prop.getPropList(ExtraPropType.CritRate);
            prop_CRIT.BasicValue = critRate;
            ExtraPropList prop_magHP = p.ServerData.Prop.getPropList(ExtraPropType.MagicHurtDecreaseRate);
            prop_magHP.BasicValue = magHurtDecrease;
            ExtraPropList prop_phyHP = p.ServerData.Prop.getPropList(ExtraPropType.PhysicalHurtDecreaseRate);
            prop_phyHP.BasicValue = phyHurtDecrease;

            return true;
        }
    }
    /// <summary>
    /// Level-scaled magic hit that may add a buff to targets already carrying buff 10006, and that
    /// scales its coefficient down when the hit comes from spell 230702.
    /// </summary>
    class Skill_23070 : UnitSkill
    {
        public GameSkill bufSkill;
        public static int _SkillID = 23070;
        /// <summary>
        /// Cached clone of buff template 51043, made on the first hit and reused for every later
        /// hit by this instance; the same object is passed to addBuff each time.
        /// </summary>
        BuffTemplate buf = null;
        int[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// 40 entries, 0.8 to 1.97 in steps of 0.03, read at SkillLevel - 1, so valid levels are 1
        /// to 40; level 10 reads 1.07.
        /// </summary>
        float[] Coefficient = { 0.8f, 0.83f, 0.86f, 0.89f, 0.92f, 0.95f, 0.98f, 1.01f, 1.04f, 1.07f, 1.1f, 1.13f, 1.16f, 1.19f, 1.22f, 1.25f, 1.28f, 1.31f, 1.34f, 1.37f, 1.4f, 1.43f, 1.46f, 1.49f, 1.52f, 1.55f, 1.58f, 1.61f, 1.64f, 1.67f, 1.7f, 1.73f, 1.76f, 1.79f, 1.82f, 1.85f, 1.88f, 1.91f, 1.94f, 1.97f };
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties p = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties tp = template.Properties as ZaldaraSkillProperties;
                if (tp != null)
                {
                    tp.SkillOverAngerRecover = 0; // 技能怒气恢复
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skillver in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skillver.SkillID == 99999)
                    {
                        bufSkill = skillver;
                        break;
                    }
                }
            }
        }
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int mag = 1;
            mag = attacker.MirrorProp.getPropValue(ExtraPropType.MagicATK);
            battleExtraParms.MagicAtk = mag;
            battleExtraParms.PhyAtk = 0;
            // Base coefficient, e.g. level 10 gives 1.07 × 1.6 = 1.712. The spell check below may
            // replace it.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;
            if(buf == null)
            {
                buf = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51043).Clone();
            }
            // The buff roll only happens when the target already has buff 10006; without it no
            // roll is made and no buff is added.
            InstanceUnit.BuffState statecaoyan = hitter.mUnit.GetBuffByID(10006);
            if(statecaoyan !=null)
            {
                // Random.Next(1, 100) returns 1 to 99, so the >= 65 test passes for 35 of the 99
                // values, about 35%. A new Random is made on every roll.
                Random r = new Random();
                int chanceresult = r.Next(1, 100);
                if(chanceresult >= 65)
                {
                    hitter.mUnit.addBuff(buf, attacker.mUnit, false);
                }
            }
            // Hits from spell 230702 replace the base coefficient with one scaled by a further
            // 0.6: at level 10, 1.712 × 0.6 = 1.0272. Other spells and a null FromSpell keep the
            // base value.
            SpellTemplate fromSpell = source.FromSpell;
            if (fromSpell != null)
            {
                int spellID = fromSpell.TemplateID;
                if(spellID == 230702)
                {
                    if(gs!=null)
                    {
                        battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f * 0.6f;
                    }
                }
            }
            return 0;
        }
    }

    /// <summary>
    /// Same shape as Skill_23070, using buff 51044 and spell 230712, plus a 1.2 times coefficient
    /// against boss targets.
    /// </summary>
    class Skill_23071 : UnitSkill
    {
        public GameSkill bufSkill;
        public static int _SkillID = 23071;
        BuffTemplate buf1 = null;
        int[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        float[] Coefficient = { 0.8f, 0.83f, 0.86f, 0.89f, 0.92f, 0.95f, 0.98f, 1.01f, 1.04f, 1.07f, 1.1f, 1.13f, 1.16f, 1.19f, 1.22f, 1.25f, 1.28f, 1.31f, 1.34f, 1.37f, 1.4f, 1.43f, 1.46f, 1.49f, 1.52f, 1.55f, 1.58f, 1.61f, 1.64f, 1.67f, 1.7f, 1.73f, 1.76f, 1.79f, 1.82f, 1.85f, 1.88f, 1.91f, 1.94f, 1.97f };
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties p = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties tp = template.Properties as ZaldaraSkillProperties;
                if (tp != null)
                {
                    tp.SkillOverAngerRecover = 0; // 技能怒气恢复
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skillver in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skillver.SkillID == 99999)
                    {
                        bufSkill = skillver;
                        break;
                    }
                }
            }
        }
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int mag = 1;
            mag = attacker.MirrorProp.getPropValue(ExtraPropType.MagicATK);
            battleExtraParms.MagicAtk = mag;
            battleExtraParms.PhyAtk = 0;
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;
            // Boss targets: level 10 gives 1.07 × 1.6 × 1.2 = 2.0544.
            if(hitter.mInfo.UType == UnitInfo.UnitType.Boss)
            {
                battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f * 1.2f;
            }
            // Cached per instance like buf in Skill_23070, but built from buff template 51044.
            if (buf1 == null)
            {
                buf1 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51044).Clone();
            }
            InstanceUnit.BuffState statecaoyan = hitter.mUnit.GetBuffByID(10006);
            if (statecaoyan != null)
            {
                Random r = new Random();
                // Same roll as Skill_23070: 35 of the 99 possible values pass.
                int chanceresult = r.Next(1, 100);
                if (chanceresult >= 65)
                {
                    hitter.mUnit.addBuff(buf1, attacker.mUnit, false);
                }
            }
            // This runs after the boss branch and replaces its value without the 1.2 factor, so a
            // boss hit from spell 230712 at level 10 gets 1.0272, the same as a hit on a non-boss.
            SpellTemplate fromSpell = source.FromSpell;
            if (fromSpell != null)
            {
                int spellID = fromSpell.TemplateID;
                if (spellID == 230712)
                {
                    if (gs != null)
                    {
                        battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f * 0.6f;
                    }
                }
            }
            return 0;

        }
    }
    /// <summary>
    /// Same shape as Skill_23070, using buff 51045 and spell 230722; a passed buff roll also gives
    /// the attacker 15 MP.
    /// </summary>
    class Skill_23072 : UnitSkill
    {
        public GameSkill bufSkill;
        public static int _SkillID = 23072;
        BuffTemplate buf = null;
        int[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        float[] Coefficient = { 0.8f, 0.83f, 0.86f, 0.89f, 0.92f, 0.95f, 0.98f, 1.01f, 1.04f, 1.07f, 1.1f, 1.13f, 1.16f, 1.19f, 1.22f, 1.25f, 1.28f, 1.31f, 1.34f, 1.37f, 1.4f, 1.43f, 1.46f, 1.49f, 1.52f, 1.55f, 1.58f, 1.61f, 1.64f, 1.67f, 1.7f, 1.73f, 1.76f, 1.79f, 1.82f, 1.85f, 1.88f, 1.91f, 1.94f, 1.97f };
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties p = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties tp = template.Properties as ZaldaraSkillProperties;
                if (tp != null)
                {
                    tp.SkillOverAngerRecover = 0; // 技能怒气恢复
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skillver in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skillver.SkillID == 99999)
                    {
                        bufSkill = skillver;
                        break;
                    }
                }
            }
        }
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int mag = 1;
            mag = attacker.MirrorProp.getPropValue(ExtraPropType.MagicATK);
            battleExtraParms.MagicAtk = mag;
            battleExtraParms.PhyAtk = 0;
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;
            if (buf == null)
            {
                // Lazily built copy of buff template 51045, made once per skill instance and
                // reused afterwards.
                buf = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51045).Clone();
            }
            InstanceUnit.BuffState statecaoyan = hitter.mUnit.GetBuffByID(10006);
            if (statecaoyan != null)
            {
                Random r = new Random();
                int chanceresult = r.Next(1, 100);
                if (chanceresult >= 65)
                {
                    hitter.mUnit.addBuff(buf, attacker.mUnit, false);
                    // MP is granted only together with the buff, so it follows the same 35-in-99
                    // roll and needs buff 10006 on the target.
                    attacker.mUnit.CurrentMP += 15;
                }
            }
            SpellTemplate fromSpell = source.FromSpell;
            if (fromSpell != null)
            {
                int spellID = fromSpell.TemplateID;
                if (spellID == 230722)
                {
                    if (gs != null)
                    {
                        battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f * 0.6f;
                    }
                }
            }
            return 0;
        }
    }
    /// <summary>
    /// Flat-coefficient hit that reads the attacker's MagicATK but passes it on as physical attack.
    /// </summary>
    class Skill_330753 : UnitSkill
    {
        public GameSkill bufSkill;
        public static int _SkillID = 330753;
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties p = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties tp = template.Properties as ZaldaraSkillProperties;
                if (tp != null)
                {
                    tp.SkillOverAngerRecover = 0; // 技能怒气恢复
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skillver in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skillver.SkillID == 99999)
                    {
                        bufSkill = skillver;
                        break;
                    }
                }
            }
        }
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int mag = 1;
            mag = attacker.MirrorProp.getPropValue(ExtraPropType.MagicATK);
            battleExtraParms.MagicAtk = 0;
            // The MagicATK figure goes into PhyAtk with MagicAtk zeroed; the coefficient is a
            // fixed 0.10 at every skill level, since gs is not read.
            battleExtraParms.PhyAtk = mag;
            battleExtraParms.DamageCoefficient = 0.10f;
            return 0;

        }
    }
    /// <summary>
    /// Same as Skill_330753: MagicATK passed as physical attack, with a fixed coefficient of 0.25.
    /// </summary>
    class Skill_330754 : UnitSkill
    {
        public GameSkill bufSkill;
        public static int _SkillID = 330754;
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties p = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties tp = template.Properties as ZaldaraSkillProperties;
                if (tp != null)
                {
                    tp.SkillOverAngerRecover = 0; // 技能怒气恢复
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skillver in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skillver.SkillID == 99999)
                    {
                        bufSkill = skillver;
                        break;
                    }
                }
            }
        }
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int mag = 1;
            mag = attacker.MirrorProp.getPropValue(ExtraPropType.MagicATK);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = mag;
            battleExtraParms.DamageCoefficient = 0.25f;
            return 0;

        }
    }
    /// <summary>
    /// Physical hit with the same effect as Skill_22001: PhysicalATK at a coefficient of 0.6 and 1
    /// MP for the attacker per hit.
    /// </summary>
    class Skill_21001 : UnitSkill
    {
        public GameSkill bufSkill;
        public static int _SkillID = 21001;
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties p = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties tp = template.Properties as ZaldaraSkillProperties;
                if (tp != null)
                {
                    tp.SkillOverAngerRecover = 0; // 技能怒气恢复
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skillver in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skillver.SkillID == 99999)
                    {
                        bufSkill = skillver;
                        break;
                    }
                }
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int phy = 1;
            phy = attacker.MirrorProp.getPropValue(ExtraPropType.PhysicalATK);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = phy;
            battleExtraParms.DamageCoefficient = 0.6f;
            attacker.mUnit.CurrentMP += 1;
            return 0;
        }

    }

    /// <summary>
    /// Level-scaled skill that also sets its template's cooldown and MP cost in OnInit and sets
    /// anger recovery to 10 instead of 0.
    /// </summary>
    class Skill_99999999 : UnitSkill
    {
        public GameSkill bufSkill;
        public static int _SkillID = 99999999;
        int[] SkillDamage = { 10, 20, 30, 40, 50 };
        /// <summary>
        /// Five entries, so SkillLevel must be 1 to 5; level 1 reads 0.1 and level 2 reads 0.93.
        /// </summary>
        float[] Coefficient = {0.1f,0.93f, 1.08f, 1.23f, 1.33f };
        /// <summary>
        /// Written into the template at the end of OnInit: a 4000 ms cooldown and an MP cost of 0.
        /// </summary>
        int cool = 4000,anger = 0;
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties p = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties tp = template.Properties as ZaldaraSkillProperties;
                if (tp != null)
                {
                    tp.SkillOverAngerRecover = 10; // 技能怒气恢复
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skillver in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skillver.SkillID == 99999)
                    {
                        bufSkill = skillver;
                        break;
                    }
                }
            }
            
            // These writes go through the ref template, so they change the template the caller
            // passed in, after the anger recovery has been set.
            template.CoolDownMS = cool;
            template.CostMP = anger;
        }
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }
        /// <summary>
        /// Unlike the other skills here, PhyAtk and MagicAtk are left as the caller passed them;
        /// only DamageCoefficient is written.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int phy = 1;
            phy = attacker.MirrorProp.getPropValue(ExtraPropType.PhysicalATK);
            // skill_24020 is indexed by SkillLevel - 1, like Coefficient.
            int bd = DllInit.CustomSkillInit.skill_24020[gs.SkillLevel - 1];
            // The coefficient comes straight from the table without the 1.6 factor used elsewhere;
            // e.g. level 4 gives 1.23.
            battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1];
            return 0;
        }
    }
    /// <summary>
    /// Skill with ID 999999 whose hooks leave both the hit and the summon unchanged; OnInit sets
    /// anger recovery to 10 and looks for passive 23001 instead of 99999.
    /// </summary>
    class TestSkillTemplate : UnitSkill
    {
        public GameSkill bufSkill;
        public static int _SkillID = 999999;
        int[] SkillDamage = { 100, 200, 300, 400, 500};
        int[] Coefficient = {100, 200, 300, 400, 500};
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties p = unit.mProp;
            }
            if (template != null)
            {
                ZaldaraSkillProperties tp = template.Properties as ZaldaraSkillProperties;
                if (tp != null)
                {

                    tp.SkillOverAngerRecover = 10; // 技能怒气恢复
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skillver in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    // Keeps the first passive with SkillID 23001, the ID that Skill_23001 reports.
                    if (skillver.SkillID == 23001)
                    {
                        bufSkill = skillver;
                        break;
                    }
                }
            }
        }
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }
        /// <summary>
        /// Returns 0 and leaves battleExtraParms as the caller passed it.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            return 0;
        }

        /// <summary>
        /// Returns true and leaves summonInfo unchanged.
        /// </summary>
        protected override bool OnSummonUnit(ZaldaraVirtual owner, SummonUnit summon, ref UnitInfo summonInfo, GameSkill gs)
        {
            return true;
        }
    }
}
