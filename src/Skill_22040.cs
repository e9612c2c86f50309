/*
 * Skill 22040 hangs a timed buff on whatever it hits. On each hit, OnHitProcess clones buff
 * template 51028 from the attacker's unit templates. It sets the clone's BuffAbs from the per
 * table by skill level and its lifetime to 5000 ms, then registers it on the hitter and adds it to
 * the hitter's unit. OnInit sets the skill template's SkillOverAngerRecover to 0 and stores the
 * unit's passive skill with ID 99999 in bufSkill.
 */
using CommonAI.Lang;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Const;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins.CurrencyType;
namespace SyteVio.CustomSkill
{
    internal class Skill_22040 : UnitSkill
    {
        /// <summary>
        /// Static, so every instance reports the same ID through SkillID.
        /// </summary>
        public static int _SkillID = 22040;//21004,2019-02-23（焱盖）

        public GameSkill bufSkill;
        private int[] SkillDamage = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        private float[] Coefficient = { 0.825f,0.840f,0.870f,0.900f,0.945f };
        /// <summary>
        /// Indexed by SkillLevel - 1, so it covers levels 1 to 40: 300 at level 1, plus 20 per
        /// level, 1080 at level 40.
        /// </summary>
        private int[] per = { 300, 320, 340, 360, 380, 400, 420, 440, 460, 480, 500, 520, 540, 560, 580, 600, 620, 640, 660, 680, 700, 720, 740, 760, 780, 800, 820, 840, 860, 880, 900, 920, 940, 960, 980, 1000, 1020, 1040, 1060, 1080 };
        public Skill_22040()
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
                // Only takes effect when the template's Properties are ZaldaraSkillProperties; any
                // other type leaves the template as it is.
                if (prop != null)
                    prop.SkillOverAngerRecover = 0;
            }
			// Here unit, mProp, ServerData and Skills must all be non-null; only the passive list
			// itself is checked.
			if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // The first passive with SkillID 99999 wins; if none matches, bufSkill keeps its
                // previous value.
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
				BuffTemplate BUF =(BuffTemplate)attacker.mUnit.Templates.GetBuff(51028).Clone();
				if (BUF != null)
				{
					ZaldaraBuffProperties prop = BUF.Properties as ZaldaraBuffProperties;
					// Example: at skill level 3, per[2] = 340 is written into BuffAbs.
					prop.BuffAttributes.BuffAbs = per[gs.SkillLevel - 1];
					BUF.LifeTimeMS = 5000;
					hitter.RegistSendBuff(BUF);
				}
				// The hitter's own unit is passed as the second argument of addBuff.
				hitter.mUnit.addBuff(BUF, hitter.mUnit, false);
            // battleExtraParms is not touched, so this hit leaves damage values as the caller set
            // them.
            return 0;
        }
    }
}
