/*
 * Sets up skill 24052, whose real work is building the unit it summons. OnInit sets the template's
 * SkillOverAngerRecover to 0 and stores the owner's passive with SkillID 99999 in bufSkill.
 * OnHitProcess returns 0 without changing battleExtraParms. OnSummonUnit copies nine owner stats
 * from MirrorProp onto the summon's ServerData.Prop base values. Health is cut to a fifth, attack
 * values move into other slots, and the skill level becomes the summon's 当前星级.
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
    class Skill_24052 : UnitSkill
    {
        public GameSkill bufSkill;
        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        /// <summary>
        /// A 40-entry table running from 0.2 to 0.59 in steps of 0.01, indexed by SkillLevel - 1
        /// where a level lookup is used.
        /// </summary>
        private float[] Coefficient = new float[] { 0.2f, 0.21f, 0.22f, 0.23f, 0.24f, 0.25f, 0.26f, 0.27f, 0.28f, 0.29f, 0.3f, 0.31f, 0.32f, 0.33f, 0.34f, 0.35f, 0.36f, 0.37f, 0.38f, 0.39f, 0.4f, 0.41f, 0.42f, 0.43f, 0.44f, 0.45f, 0.46f, 0.47f, 0.48f, 0.49f, 0.5f, 0.51f, 0.52f, 0.53f, 0.54f, 0.55f, 0.56f, 0.57f, 0.58f, 0.59f };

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

                // The as-cast yields null for a non-ZaldaraSkillProperties template, and then the
                // anger setting is left alone.
                if (sp != null)
                {
                    // 怒气恢复为0
                    sp.SkillOverAngerRecover = 0;
                }
            }

            // 初始化时获得被动技能
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Takes the first passive with SkillID 99999 and stops scanning. Without a match,
                // bufSkill keeps whatever it held.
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

        /// <summary>
        /// Neither battleExtraParms nor gs is touched, so hits work for any skill level.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker,//攻击者
            ZaldaraVirtual hitter, // 被攻击者
            AttackSource source, // 攻击来源
            GameSkill gs, // 技能参数
            ref BattleExtraParams battleExtraParms // 战人参数
            )
        {
            // Hits use the default parameters.
            return 0;
        }

        protected override bool OnSummonUnit(ZaldaraVirtual owner, SummonUnit summon, ref UnitInfo summonInfo, GameSkill gs)
        {

            // Every owner value is captured from MirrorProp before the summon's properties are
            // written.
            int Mwatk = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.内功攻击);
            int Pwatk = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.外功攻击);
            int Maxhp = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.最大生命);
            int Pwdef = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.外功防御);
            int Mwdef = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.内功防御);
            int Pdef = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.外攻穿防);
            int Mdef = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.内攻穿防);
            int Level = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.等级);
            int Spd = owner.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.速度);
            // The summon must carry ZaldaraUnitProperties. For any other type, tup is null and the
            // writes below throw.
            ZaldaraUnitProperties tup = (summonInfo.Properties as ZaldaraUnitProperties);
            ExtraPropList MaxmpE = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.最大法力);
            // The owner's 内功攻击 goes into the summon's 最大法力 slot, and the following pair puts 外功攻击
            // into 真实伤害上限.
            MaxmpE.BasicValue = Mwatk ;
            ExtraPropList mdmax = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.真实伤害上限);
            mdmax.BasicValue = Pwatk;
            ExtraPropList hp = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.最大生命);
            // Integer maths with the multiply first: 5003 gives 100060 / 100 = 1000, with the
            // remainder dropped. Owner values above 107,374,182 overflow before the division. 当前生命
            // below gets the same result.
            hp.BasicValue = Maxhp * 20 / 100;
            ExtraPropList hp1 = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.当前生命);
            hp1.BasicValue = Maxhp * 20 / 100;
            ExtraPropList pdf = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.外功防御);
            pdf.BasicValue = Pwdef ;
            ExtraPropList mdf = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.内功防御);
            mdf.BasicValue = Mwdef ;
            ExtraPropList lv = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.当前星级);
            // gs must be non-null, since its SkillLevel becomes the summon's 当前星级.
            lv.BasicValue = gs.SkillLevel;
            ExtraPropList adp = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.外攻穿防);
            adp.BasicValue = Pdef ;
            ExtraPropList mdp = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.内攻穿防);
            mdp.BasicValue = Mdef ;
            ExtraPropList lavelE = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.等级);
            lavelE.BasicValue = Level;
            ExtraPropList aspd = tup.ServerData.Prop.getPropList(ExtraPropList.ExtraPropType.速度);
            aspd.BasicValue = Spd;
            // Returns true on every path after the writes.
            return true;
        }
         
        /// <summary>
        /// Static and returned by the SkillID getter.
        /// </summary>
        public static int _SkillID = 24052;
    }
}
