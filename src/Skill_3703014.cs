/*
 * Sets up skill 3703014, whose hits use the attacker's physical attack as a magic input and also
 * heal the attacker. OnInit adjusts the skill template and records a passive from the unit.
 * OnHitProcess reads the attack and the target's OppositeMagicAtkAbsoRate, fills the ref
 * BattleExtraParams and then restores HP.
 */
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone.Skill.Flyer;
using ZaldaraCommon.Plugins.ZaldaraOtherObject;
using CommonAI.Zone.Condition;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using CommonAI.Zone.Formula;
using CommonAI.Zone;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Damages;
using CommonLang;
namespace SyteVio.CustomSkill
{
    class Skill_3703014 : UnitSkill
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




            // Only the first passive with SkillID 99999 is kept.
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

        public static int _SkillID = 3703014;
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        public GameSkill bufSkill;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            //获取攻击者物理攻击力
            int atk = attacker.MirrorProp.getPropValue(ExtraPropType.PhyAtk);
            // The target's value is subtracted directly from the attacker's attack to give the
            // heal base.
            int dimf = hitter.MirrorProp.getPropValue(ExtraPropType.OppositeMagicAtkAbsoRate);
            int heal = atk - dimf;
            // A zero or negative difference is clamped to 0, so the heal never falls below the
            // flat part.
            if (heal <= 0)
            {
                heal = 0;
            }
            battleExtraParms.MagicAtk = atk;
            battleExtraParms.PhyAtk = 0;
            battleExtraParms.DamageCoefficient = 0.85f;
            // The attacker heals itself for 60% of the base plus a flat 5000, truncated by the int
            // cast. Attack 3000 against 500 gives (int)(2500*0.6+5000) = 6500, and attack 400
            // against 500 gives 5000.
            attacker.mUnit.AddHP((int)(heal*0.6f+5000), attacker.mUnit);

            return 0;
        }

    }
}
