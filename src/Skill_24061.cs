/*
 * Defines skill 24061, which shapes the unit it summons. OnInit sets the template's
 * SkillOverAngerRecover to 0 and keeps the owner's passive with SkillID 99999 in bufSkill.
 * OnHitProcess returns 0 without altering any battle parameter. OnSummonUnit builds the summon's
 * base stats from four owner values: a fifth of 最大生命 for both its maximum and current health, both
 * defences, and 技能仇恨. It also sets the skill level as the summon's 当前星级.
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
    class Skill_24061 : UnitSkill
    {
        public GameSkill bufSkill;
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50 };
        /// <summary>
        /// One entry per skill level, read at SkillLevel - 1: 0.02 at level 1 up to 0.098 at level
        /// 40, rising by 0.002.
        /// </summary>
        private float[] Coefficient = new float[] { 0.02f, 0.022f, 0.024f, 0.026f, 0.028f, 0.03f, 0.032f, 0.034f, 0.036f, 0.038f, 0.04f, 0.042f, 0.044f, 0.046f, 0.048f, 0.05f, 0.052f, 0.054f, 0.056f, 0.058f, 0.06f, 0.062f, 0.064f, 0.066f, 0.068f, 0.07f, 0.072f, 0.074f, 0.076f, 0.078f, 0.08f, 0.082f, 0.084f, 0.086f, 0.088f, 0.09f, 0.092f, 0.094f, 0.096f, 0.098f };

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

                // Only reached when the template's properties are ZaldaraSkillProperties. For
                // other types, the as-cast gives null and nothing changes.
                if (sp != null)
                {
                    // 怒气恢复为0
                    sp.SkillOverAngerRecover = 0;
                }
            }

            // 初始化时获得被动技能
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Keeps the first passive whose SkillID is 99999 and breaks out. If none matches,
                // bufSkill keeps its prior value.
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
            // Every hit returns 0 with battleExtraParms left exactly as passed.
            return 0;
        }

        protected override bool OnSummonUnit(ZaldaraVirtual owner, SummonUnit summon, ref UnitInfo summonInfo, GameSkill gs)
        {

            // The owner's 技能仇恨 is read into Maxmp and later written unchanged into the summon's
            // 技能仇恨.
            int Maxmp = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.技能仇恨);
            int Maxhp = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.最大生命);
            int Pwdef = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.外功防御);
            int Mwdef = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.内功防御);
            // The summon's properties must be ZaldaraUnitProperties. Any other type makes tup null
            // and the next write throws.
            ZaldaraUnitProperties tup = (summonInfo.Properties as ZaldaraUnitProperties);
            ExtraPropList hp = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.最大生命);
            // The multiply comes before the divide in int: an owner 最大生命 of 999 gives 19980 / 100
            // = 199, truncated. An owner value above 107,374,182 overflows the product.
            hp.BasicValue = Maxhp * 20 / 100;
            ExtraPropList hp1 = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.当前生命);
            hp1.BasicValue = Maxhp * 20 / 100;
            ExtraPropList pdf = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.外功防御);
            pdf.BasicValue = Pwdef;
            ExtraPropList mdf = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.内功防御);
            mdf.BasicValue = Mwdef;
            ExtraPropList mdmax = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.技能仇恨);
            mdmax.BasicValue = Maxmp;
            ExtraPropList lavelE = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.当前星级);
            // gs must be non-null, because its SkillLevel becomes the summon's 当前星级.
            lavelE.BasicValue = gs.SkillLevel;
            // Returns true on every path after the five writes.
            return true;
        }

        /// <summary>
        /// Static field that the SkillID getter returns.
        /// </summary>
        public static int _SkillID = 24061;
    }
}
