/*
 * Sets up one skill that, on each hit, applies three buffs to the attacker itself and does not
 * touch the BattleExtraParams. The three buff templates are cloned on the first hit and kept in
 * fields for reuse. Two of them get a BuffPer taken from the per-level defper table, and all three
 * are given a LifeTimeMS of 5000 and registered with RegistSendBuff before they are applied.
 * OnInit runs once, clearing the template's anger recovery and storing a matching passive.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;


using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill {
    class Skill_21090 : UnitSkill {		// 격음 - 풍(봉황)
        public GameSkill bufSkill;      // Passive Info

        /// <summary>
        /// Each field holds a clone made on the first hit; later hits reconfigure and reuse the
        /// same object.
        /// </summary>
        BuffTemplate buf1 = null;
        BuffTemplate buf2 = null;
        BuffTemplate buf3 = null;
                                                    
        /// <summary>
        /// Forty per-level values, 80 + 10 × (level - 1): level 1 gives 80 and level 40 gives 470.
        /// </summary>
        private int[] defper = new int[] { 80, 90, 100, 110, 120, 130, 140, 150, 160, 170,
                                           180, 190, 200, 210, 220, 230, 240, 250, 260, 270,
                                           280, 290, 300, 310, 320, 330, 340, 350, 360, 370,
                                           380, 390, 400, 410, 420, 430, 440, 450, 460, 470 };

        // 스킬 초기화 - 처음 스킬을 구동할 때 한번만 실행됩니다.
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {
            // The anger recovery is zeroed only when the template exists and its properties are
            // ZaldaraSkillProperties.
            if (template != null) {
                ZaldaraSkillProperties tsp = template.Properties as ZaldaraSkillProperties;

                if (tsp != null) {
                    tsp.SkillOverAngerRecover = 0;
                }
            }

            if(unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // Only the first passive with SkillID 99999 is kept; if none is found, bufSkill
                // keeps its previous value.
                foreach(GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive) {
                    if( gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }

        public override int SkillID { get { return Skill_21090._SkillID; } }

        /// <summary>
        /// The battle parameters are left unchanged; this hit only applies self-buffs.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref ZaldaraCommon.Plugins.BattleExtraParams battleExtraParms) {

            if( buf1 == null) {
                buf1 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51019).Clone();
            }

            if( buf1 != null ) {
                ZaldaraBuffProperties tap1 = buf1.Properties as ZaldaraBuffProperties;
                // The cast result is used unchecked, so template 51019's clone must have
                // ZaldaraBuffProperties; level 5, for example, sets BuffPer to 120.
                tap1.BuffAttributes.BuffPer = defper[gs.SkillLevel - 1];
                buf1.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf1);
            }

            if( buf3 == null) {
                buf3 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51029).Clone();
            }

            if( buf3 != null ) {
                ZaldaraBuffProperties tap3 = buf3.Properties as ZaldaraBuffProperties;
                // buf3 gets the same defper value as buf1 for the current level.
                tap3.BuffAttributes.BuffPer = defper[gs.SkillLevel - 1];
                buf3.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf3);
            }

            if( buf2 == null) {
                buf2 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51015).Clone();
            }

            // buf2 only has its lifetime set; its BuffPer stays at whatever the cloned template
            // 51015 holds.
            if( buf2 != null ) {
                buf2.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf2);
            }

            // All three buffs target the attacker itself, added in the order buf2, buf1, buf3.
            attacker.mUnit.addBuff(buf2, attacker.mUnit, false);
            attacker.mUnit.addBuff(buf1, attacker.mUnit, false);
            attacker.mUnit.addBuff(buf3, attacker.mUnit, false);
            
            return (int)ZaldaraCommon.Plugins.ZaldaraBattle.HITRESULT.NORMAL;
        }

        public static int _SkillID = 21090;
    }
}
