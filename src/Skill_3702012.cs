/*
 * Sets up skill 3702012, whose hits deal physical damage and put a cloned buff on the target.
 * OnInit adjusts the skill template and records a passive from the unit. OnHitProcess fills the
 * ref BattleExtraParams. It then sets the buff's lifetime from values on both units and hands the
 * buff to the attacker and the target.
 */
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone.Skill.Flyer;
using ZaldaraCommon.Plugins.ZaldaraOtherObject;
using CommonAI.Zone.Condition;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using CommonAI.Zone.Formula;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Damages;
using CommonLang;
namespace SyteVio.CustomSkill
{
    class Skill_3702012 : UnitSkill
    {


        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties up = unit.mProp;
            }

            if (template != null)//可用
            {
                ZaldaraSkillProperties sp = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (sp != null)
                {
                    //设置怒气消耗
                    sp.SkillOverAngerRecover = 0;

                }
            }




            // Only the first passive with SkillID 99999 is kept, because the loop stops there.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    //先判断被动技能中是否存在buf
                    if (item.SkillID == 99999)
                    {
                        bufSkill = item;
                        break;
                    }
                }
            }


        }

        public static int _SkillID = 3702012;
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        public GameSkill bufSkill;
        /// <summary>
        /// This is a lazily filled clone of buff template 52003, kept for the life of this skill
        /// object. Every later hit reuses and overwrites this one instance.
        /// </summary>
        BuffTemplate buf = null;
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            //获取攻击者物理攻击力
            int atk = attacker.MirrorProp.getPropValue(ExtraPropType.PhyAtk);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atk;
            battleExtraParms.DamageCoefficient = 0.5f;
            // The clone is made on the first hit only. If Clone does not yield a BuffTemplate, buf
            // stays null and the next hit tries again.
            if (buf == null)
            {
                buf = attacker.mUnit.Templates.GetBuff(52003).Clone() as BuffTemplate;
            }
            if (buf!=null)
            {
                int sudu = attacker.MirrorProp.getPropValue(ExtraPropType.AtkCtrlAdvantage);
                int diku = hitter.MirrorProp.getPropValue(ExtraPropType.HoldToughness);
                int basic = 5000;
                // LifeTimeMS is recomputed on each hit from the attacker's AtkCtrlAdvantage, the
                // target's HoldToughness and a base of 5000. The shared instance therefore carries
                // the values from the latest hit.
                buf.LifeTimeMS=SyteVio.DllInit.CustomSkillInit.Dizzyupdate(sudu, diku, basic);
                attacker.RegistSendBuff(buf);
            }


            // The same cached instance that was just registered on the attacker is added to the
            // target, with the attacker's unit as its source.
            hitter.mUnit.addBuff(buf, attacker.mUnit, false);
            return 0;
        }

    }
}
