/*
 * Skill 3510011 sets up a plain magic hit. The attacker's magic attack goes into MagicAtk,
 * physical attack is cleared and a flat coefficient of 7 is applied, with no target stats
 * consulted.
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
    class Skill_3510011 : UnitSkill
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
        /// Static backing value returned by SkillID, shared by all instances.
        /// </summary>
        public static int _SkillID = 3510011;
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

            battleExtraParms.MagicAtk = magicAttack;
            battleExtraParms.PhyAtk = 0;
            // Example: MagicAttack 500 yields MagicAtk 500, PhyAtk 0 and a coefficient of 7.0.
            battleExtraParms.DamageCoefficient = 7f;

            return 0;
        }
    }
}
