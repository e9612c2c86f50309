/*
 * Skill 3703021 is the magic version of this pattern. At init it zeroes SkillOverAngerRecover on
 * the template and stores the first passive skill with SkillID 99999. On each hit it puts the
 * attacker's extraAcPro into MagicAtk, sets PhyAtk to zero and applies coefficient 1.2, without
 * checking the spell source.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraMsg;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_3703021 : UnitSkill
    {
        /// <summary>
        /// OnInit fills this with the first matching passive skill. It is not assigned when none is
        /// found.
        /// </summary>
        public GameSkill bufSkill;

        #region UnitSkill overrides

        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties prop = unit.mProp;
                if (prop != null)
                {
                }
            }

            if (template != null)
            {
                ZaldaraSkillProperties prop = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }

                if (prop != null)
                {
                    prop.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // The break stops the scan at the first item with SkillID 99999.
                foreach (GameSkill item in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (item.SkillID == 99999)
                    {
                        bufSkill = item;
                        break;
                    }
                }
            }
        }

        public override int SkillID => _SkillID;

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int atk = attacker.MirrorProp.getPropValue(ExtraPropType.extraAcPro);
            // Here extraAcPro drives magic attack instead of physical. For example, extraAcPro 300
            // gives MagicAtk 300, PhyAtk 0 and coefficient 1.2.
            battleExtraParms.MagicAtk = atk;
            battleExtraParms.PhyAtk = 0;
            battleExtraParms.DamageCoefficient = 1.2f;

            return (int)Error_code.Attack_ok;
        }


        #endregion

        /// <summary>
        /// This is a public writable static, and SkillID reports whatever value it holds.
        /// </summary>
        public static int _SkillID = 3703021;
    }
}
