/*
 * Sets up skill 3703035, whose hits use the attacker's physical attack as a magic input and heal
 * the attacker. OnInit adjusts the skill template and records a passive from the unit.
 * OnHitProcess fills the ref BattleExtraParams and then restores HP by a clamped difference.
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
    class Skill_3703035 : UnitSkill
    {


        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties up = unit.mProp;
            }

            if (template != null)//可用
            {
                // A template whose Properties is not a ZaldaraSkillProperties yields null here and
                // is left untouched.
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




            // The loop stops at the first passive with SkillID 99999, so later matches are never
            // seen.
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

        public static int _SkillID = 3703035;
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
            // PhyAtk is zeroed, and the attack enters as MagicAtk with a 0.75 coefficient.
            battleExtraParms.MagicAtk = atk;
            battleExtraParms.PhyAtk = 0;
            battleExtraParms.DamageCoefficient = 0.75f;
            // The heal is the attacker's attack minus the target's OppositeMagicAtkAbsoRate, with
            // no percentage or flat amount added.
            int dimf = hitter.MirrorProp.getPropValue(ExtraPropType.OppositeMagicAtkAbsoRate);
            int heal = atk - dimf;
            // A negative difference is clamped to 0. Attack 3000 against 500 heals 2500. Attack
            // 400 against 500 heals 0.
            heal = heal < 0 ? 0 : heal;
            // AddHP is called even when the heal is 0, with the attacker as both receiver and
            // source.
            attacker.mUnit.AddHP(heal,attacker.mUnit);

            return 0;
        }

    }
}
