/*
 * Skill 22092 makes each hit purely physical and may add buffs by chance. OnHitProcess zeroes
 * magic attack and uses the attacker's PropAttackRate value as physical attack. It scales the
 * level coefficient by 1.6. It keeps a single clone of buff template 51009 in the buf field,
 * rewriting its BuffAbs to 1500 and its lifetime to 5000 ms and registering it on the attacker on
 * every hit. Two independent random rolls may then add buff 10005 to the target and the stored
 * buff to the attacker. OnInit zeroes SkillOverAngerRecover and stores passive skill 99999 in
 * bufSkill.
 */
using System;
using CommonAI.Lang;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Const;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins.CurrencyType;
namespace SyteVio.CustomSkill
{
    internal class Skill_22092 : UnitSkill
    {
        public static int _SkillID = 22092;//砂之篱-炎恒猛击（二技能攻击）

        public GameSkill bufSkill;
        /// <summary>
        /// Filled on the first hit and reused by every later hit of this instance.
        /// </summary>
        private BuffTemplate buf = null;
        private int[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100};
        /// <summary>
        /// Forty values, 0.420 at level 1 rising 0.010 per level to 0.810 at level 40, read at
        /// SkillLevel - 1.
        /// </summary>
        private float[] Coefficient = { 0.420f,0.430f,0.440f,0.450f,0.460f,0.470f,0.480f,0.490f,0.500f,0.510f,0.520f,0.530f,0.540f,0.550f,0.560f,0.570f,0.580f,0.590f,0.600f,0.610f,0.620f,0.630f,0.640f,0.650f,0.660f,0.670f,0.680f,0.690f,0.700f,0.710f,0.720f,0.730f,0.740f,0.750f,0.760f,0.770f,0.780f,0.790f,0.800f,0.810f};
        public Skill_22092()
            : base()
        {
        }
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties owner = unit.mProp;
                if (owner != null)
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
                    prop.SkillOverAngerRecover = 0;
            }
			if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill tmp in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (tmp.SkillID == 99999)
                    {
                        bufSkill = tmp;
                         break;
                    }
                }
            }  
        }
        public override int SkillID
        {
            get
            {
                return _SkillID;
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
			battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = attacker.MirrorProp.getPropValue(ExtraPropList.ExtraPropType.PropAttackRate);
            // Example: level 10 gives 0.510 * 1.6 = 0.816.
            battleExtraParms.DamageCoefficient =  Coefficient[gs.SkillLevel - 1] * 1.6f;      
	    // Cloned only once per instance; the settings below are reapplied to the same object on
	    // each hit.
	    if (buf == null)
            {
                buf = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51009).Clone();
            }
            if (buf != null)
            {
				ZaldaraBuffProperties prop = buf.Properties as ZaldaraBuffProperties;
				prop.BuffAttributes.BuffAbs = 1500;
				buf.LifeTimeMS = 5000;
				attacker.RegistSendBuff(buf);
            }
			Random ran = new Random();
			// Random.Next excludes its upper bound, so RandKey is 1..99; the 25 values 75..99 make
			// the chance 25 in 99.
			int RandKey = ran.Next(1, 100);
			if (RandKey >= 75) 
			{
			  // Buff 10005 is added by ID to the target, with the attacker's unit as the second
			  // argument.
			  hitter.mUnit.addBuff(10005, attacker.mUnit, false);
			}
			
			Random ran1 = new Random();
			int RandKey1 = ran1.Next(1, 100);
			// The 20 values 80..99 out of 99 give this roll a chance of 20 in 99, independent of
			// the first roll.
			if (RandKey1 >= 80) 
			{
			  // Adds the cached buff, carrying BuffAbs 1500 and a 5000 ms lifetime, to the
			  // attacker.
			  attacker.mUnit.addBuff(buf,attacker.mUnit,false);
			}
			return 0;
        }
    }
}
