/*
 * Skill 3510010 kills the unit it hits on every hit. It calls kill on the target with the target
 * itself as the first argument and leaves the battle parameters as received.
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
    class Skill_3510010 : UnitSkill
    {


        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties mOwnerProp = unit.mProp;
                if (mOwnerProp != null)
                {
                }
            }
        }

        /// <summary>
        /// Static backing value for SkillID; every instance reports it.
        /// </summary>
        public static int _SkillID = 3510010;
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
             // No damage parameters are written here, so the hit's only effect is this kill call.
             hitter.mUnit.kill(hitter.mUnit,true,null);
            return 0;
        }
    }
}
