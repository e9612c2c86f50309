/*
 * Sets up skill 23010 and adjusts its hits. OnInit sets the template's SkillOverAngerRecover to 0
 * and stores the unit's passive skill with SkillID 99999 in bufSkill. OnHitProcess sets every
 * hit's MagicAtk to the attacker's 内功攻击 and its PhyAtk to 0. Hits from spell template 230101 also
 * get a level-scaled coefficient, buff 10006 on the target and fire element damage.
 */
using ZaldaraCommon.LuaAI;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonLang;
using CommonAI.Zone.Buffs;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraBuffTemplate.Buffs;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_23010 : UnitSkill
    {
        public GameSkill bufSkill;
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// Read at index SkillLevel - 1, so levels 1 to 40 map to 0.7 up to 1.87 in steps of 0.03.
        /// </summary>
        private float[] Coefficient = new float[] { 0.7f, 0.73f, 0.76f, 0.79f, 0.82f, 0.85f, 0.88f, 0.91f, 0.94f, 0.97f, 1f, 1.03f, 1.06f, 1.09f, 1.12f, 1.15f, 1.18f, 1.21f, 1.24f, 1.27f, 1.3f, 1.33f, 1.36f, 1.39f, 1.42f, 1.45f, 1.48f, 1.51f, 1.54f, 1.57f, 1.6f, 1.63f, 1.66f, 1.69f, 1.72f, 1.75f, 1.78f, 1.81f, 1.84f, 1.87f };

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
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
                ZaldaraSkillProperties sp = template.Properties as ZaldaraSkillProperties;

                if (info != null)
                {
                }

                // The as-cast gives null for any other property type, and then the template's
                // value is left as configured.
                if (sp != null)
                {
                    // 怒气恢复为0
                    sp.SkillOverAngerRecover = 0;
                }
            }

            // 初始化时获得被动技能
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // The first passive with SkillID 99999 wins and the scan stops there. With no
                // match, bufSkill keeps its earlier value, which is null on a fresh instance.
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

        public override int SkillID
        {
            get
            {
                // SkillID与类的名称一致，方便管理
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker,//攻击者
            ZaldaraVirtual hitter, // 被攻击者
            AttackSource source, // 攻击来源
            GameSkill gs, // 技能参数
            ref BattleExtraParams battleExtraParms // 战人参数
            )
        {
            int att = 1;
            att = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.内功攻击);
            // These two values are set on every hit, whichever spell caused it.
            battleExtraParms.MagicAtk = att;
            battleExtraParms.PhyAtk = 0;
            CommonAI.Zone.SpellTemplate fspell = source.FromSpell;

            if (fspell != null)
            {
                // Only hits from spell template 230101 that carry skill data reach this branch.
                // Other hits keep just the attack values set above.
                if (fspell.TemplateID == 230101)
                {
                    if (gs != null)
                    { 
                        // Level 1 gives 0.7 × 1.6 = 1.12 and level 40 gives 1.87 × 1.6 ≈ 2.99. A
                        // SkillLevel outside 1 to 40 throws IndexOutOfRangeException.
                        battleExtraParms.DamageCoefficient = Coefficient[gs.SkillLevel - 1] * 1.6f;
                        hitter.mUnit.addBuff(10006, attacker.mUnit);
                        ZaldaraAttackProperties atp = source.Attack.Properties as ZaldaraAttackProperties;
                        atp.AttackSkillAttributes.elementType = ZaldaraAttackSkillAttributes.ElementType.FIRE;

                        int att1 = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.火伤害);
                        battleExtraParms.ElementDamage = att1;
                        // ElementDamage comes from the attacker's 火伤害, while ElementDamagePer
                        // stays at -850 for every level.
                        battleExtraParms.ElementDamagePer = -850;

                    }
                }
            }
            return 0;
        }

        public static int _SkillID = 23010;
    }
}
