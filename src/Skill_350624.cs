/*
 * Sets up skill 350624. At setup, OnInit clears SkillOverAngerRecover and caches a passive in
 * bufSkill. Each hit sets magic damage parameters at a 0.6 coefficient and also heals the
 * attacker. The heal depends on how far the attacker's magic attack exceeds the target's magic
 * defense, floored at zero, so every hit restores at least 600 HP.
 */
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using ZaldaraCommon.Plugins.ZaldaraBuffTemplate;
using CommonAI.Zone.Instance.Buffs;
using CommonAI.Zone.Formula;
using CommonLang.Data;
using CommonAI.Zone.Instance;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon;


namespace SyteVio.CustomSkill
{
    class Skill_350624 : UnitSkill
    {
        /// <summary>
        /// Null until OnInit finds a passive with SkillID 99999.
        /// </summary>
        public GameSkill bufSkill;

        /// <summary>
        /// Sets SkillOverAngerRecover to 0, but only when the template's properties are
        /// ZaldaraSkillProperties. It then stores the first passive with SkillID 99999 in bufSkill.
        /// </summary>
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties mOwnerProp = unit.mProp;
                if (mOwnerProp != null)
                {
                }
            }
            if (template != null)
            {
                ZaldaraSkillProperties mProps = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (mProps != null)
                {
                    mProps.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // If no passive carries that ID, the loop leaves bufSkill unchanged.
                foreach (var item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (item.SkillID == 99999)
                    {
                        bufSkill = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Static backing value returned by SkillID, shared by all instances.
        /// </summary>
        public static int _SkillID = 350624;
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {


            int magicAttack = attacker.MirrorProp.getPropValue(ExtraPropType.MagicAttack);
            int hitterDef = hitter.MirrorProp.getPropValue(ExtraPropType.MagicDefense);
            int dis = magicAttack - hitterDef;
            // A negative gap is clamped to 0: MagicAttack 1000 against MagicDefense 400 gives dis
            // 600, and against 1200 it gives 0.
            if (dis <= 0) dis = 0;
            battleExtraParms.MagicAtk = magicAttack;
            battleExtraParms.PhyAtk = 0;
            // This 0.6 goes only into the battle parameters; the heal below applies its own 0.6
            // factor to dis.
            battleExtraParms.DamageCoefficient = 6f / 10f;
           
            // The heal is truncated to an int: dis 600 gives (int)(360 + 600) = 960, and dis 0
            // gives 600. attacker.mUnit is both the unit healed and the second argument.
            attacker.mUnit.AddHP((int)(dis * (6f / 10f) + 600),attacker.mUnit);
            return 0;
        }
    }
}
