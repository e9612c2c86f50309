/*
 * Scales the caster's final magic attack by a level coefficient on each hit and reports it through
 * the ref BattleExtraParams. Against a target holding buff 10053, every attack value is zeroed and
 * nothing else happens. A damaging hit also puts buffs 51034 and 51035 on the target, with the
 * attacker's unit as the source. OnInit only zeroes the template's anger recovery.
 */
using CommonAI;
using CommonAI.Data;
using CommonAI.IO;
using CommonAI.ZoneLang;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using CommonLang;

using ZaldaraCommon.Plugins;
using ZaldaraCommon.Network;
using ZaldaraCommon.DB;
using ZaldaraCommon.PVP;
using ZaldaraCommon.Registry;
using ZaldaraCommon.Zone;
using ZaldaraCommon.Zone.Level;
using ZaldaraCommon.Lang;
using ZaldaraCommon.BattleCourt;
using ZaldaraCommon.ServerObject;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill
{
    class Skill_24031 : UnitSkill
    {
        public static int _SkillID = 24031;
        private int[] SkillDamage = new int[] { 5, 10, 15, 20, 25,30,35,40,45,50 };
        /// <summary>
        /// Read as Coefficient[SkillLevel - 1]: level 1 gives 0.3, level 11 gives 0.5 and level 40
        /// gives 1.08. Levels outside 1 to 40 fall outside the array.
        /// </summary>
        private float[] Coefficient = new float[] { 0.3f, 0.32f, 0.34f, 0.36f, 0.38f, 0.4f, 0.42f, 0.44f, 0.46f, 0.48f, 0.5f, 0.52f, 0.54f, 0.56f, 0.58f, 0.6f, 0.62f, 0.64f, 0.66f, 0.68f, 0.7f, 0.72f, 0.74f, 0.76f, 0.78f, 0.8f, 0.82f, 0.84f, 0.86f, 0.88f, 0.9f, 0.92f, 0.94f, 0.96f, 0.98f, 1f, 1.02f, 1.04f, 1.06f, 1.08f};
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
        }

        public override int SkillID
        {
            get { return _SkillID; }
        }

        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs
            , ref BattleExtraParams battleExtraParms)
        {
			// A non-null state means the target has buff 10053; the hit then carries no attack and
			// applies no buffs.
			CommonAI.Zone.Instance.InstanceUnit.BuffState isbuff = hitter.mUnit.GetBuffByID(10053);
            if(isbuff != null)
            {
                battleExtraParms.MagicAtk = 0;
                battleExtraParms.PhyAtk = 0;
                battleExtraParms.DamageCoefficient = 0;
                return 0 ;
            }else{
			int Magicatk = 1;
			
            Magicatk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.FinalPremiumMagicAttack);
            // The value is truncated to int after scaling; for example, 2000 magic attack at level
            // 11 gives 1000.
            battleExtraParms.MagicAtk = (int)(Magicatk * Coefficient[gs.SkillLevel - 1]);
            battleExtraParms.PhyAtk = 0;
            // Both buffs are added only on the damaging branch, after the attack values are set.
            // The attacker's unit is passed as the source and false as the last argument.
            hitter.mUnit.addBuff(51034, attacker.mUnit,false);
            hitter.mUnit.addBuff(51035, attacker.mUnit,false);
            return 0;
            }
        }
    }
}
