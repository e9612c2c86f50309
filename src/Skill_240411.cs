/*
 * Defines a magic-damage unit skill that passes the caster's MAGATK on as magic attack, sets
 * physical attack to zero and fixes the damage coefficient at 0.15. OnInit sets
 * SkillOverAngerRecover on the template's properties to 0 and keeps the first passive with SkillID
 * 99999 in bufSkill. OnHitProcess reads only the attacker's mirror properties. Neither skill level
 * nor the hit unit affects what it writes.
 */
using CommonAI.Zone;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;

namespace SyteVio.CustomSkill
{
    //双生蛊：造成固定系数的法术伤害
    class Skill_240411 : ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills.UnitSkill
    {
        /// <summary>
        /// 技能标记
        /// </summary>
        public static int _SkillID = 240411;
        /// <summary>
        /// 被动buff
        /// </summary>
        public GameSkill bufSkill;

        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        private float[] Coefficient = new float[]   {
            0.5f,0.53f,0.56f,0.59f,0.62f,0.65f,0.68f,0.71f,0.74f,0.77f,
            0.80f,0.83f,0.86f,0.89f,0.92f,0.95f,0.98f,1.01f,1.04f,1.07f,
            1.10f,1.13f,1.16f,1.19f,1.22f,1.25f,1.28f,1.31f,1.34f,1.37f,
            1.40f,1.43f,1.46f,1.49f,1.52f,1.55f,1.58f,1.61f,1.64f,1.67f
};
        float[] hpper = new float[] { 0.15f, 0.2f, 0.25f, 0.3f, 0.35f };
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref CommonAI.Zone.SkillTemplate template)
        {
            if (unit != null)
            {
                var prop = unit.mProp;
                if (prop != null)
                {
                }
            }
            if (template != null)
            {
                var prop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (prop != null)
                {
                    // This is a change to the properties object held by the template. The skill's
                    // settings are adjusted in place during init.
                    prop.SkillOverAngerRecover = 0;
                }
            }

            //bufSkill
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Scans the passive list in order and stops at the first SkillID 99999.
                foreach (var item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (item.SkillID == 99999)//捕捉技能包含ID
                    {
                        this.bufSkill = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 技能标记
        /// </summary>
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, CommonAI.Zone.Formula.AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int atk = 1;
            // The starting value of 1 is always overwritten; the MAGATK stat becomes magic attack.
            atk = attacker.MirrorProp.getPropValue(ExtraPropType.MAGATK);//专攻力
            // battleExtraParms is passed by ref, so the caller sees this MagicAtk and the fields
            // set below.
            battleExtraParms.MagicAtk = atk;
            // PhyAtk is set to 0 so that only the magic value is supplied for this hit.
            battleExtraParms.PhyAtk = 0;

            // A fixed 0.15 means a caster with 1000 MAGATK gets 1000 magic attack at a 0.15
            // coefficient.
            battleExtraParms.DamageCoefficient = 0.15f; //传说技能
            // The method returns 0 in every case. Its effect is carried entirely by the
            // battleExtraParms fields written above.
            return 0;
        }
    }
}
