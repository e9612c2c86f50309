/*
 * Sets up one skill that, on each hit, buffs the attacker itself with three cloned buff templates
 * plus buff 10020 by ID. It leaves the BattleExtraParams untouched. The templates are cloned once,
 * on the first hit, and then reconfigured and registered on every hit. OnInit runs once, zeroing
 * the template's anger recovery and storing a matching passive skill.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;


using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.CustomSkill {
    class Skill_21091 : UnitSkill {		// 격음 - 풍(봉황)
        public GameSkill bufSkill;      // Passive Info

        /// <summary>
        /// These hold the clones made on the first hit; the same objects are reconfigured and sent
        /// on each later hit.
        /// </summary>
        BuffTemplate buf1 = null;
        BuffTemplate buf2 = null;
        BuffTemplate buf3 = null;
                                                    
        /// <summary>
        /// The value for level L is 80 + 10 × (L - 1), so levels 1 to 40 give 80 to 470.
        /// </summary>
        private int[] defper = new int[] { 80, 90, 100, 110, 120, 130, 140, 150, 160, 170,
                                           180, 190, 200, 210, 220, 230, 240, 250, 260, 270,
                                           280, 290, 300, 310, 320, 330, 340, 350, 360, 370,
                                           380, 390, 400, 410, 420, 430, 440, 450, 460, 470 };

        // 스킬 초기화 - 처음 스킬을 구동할 때 한번만 실행됩니다.
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template) {
            // A null template, or properties of another type, leaves the anger recovery as
            // configured.
            if (template != null) {
                ZaldaraSkillProperties tsp = template.Properties as ZaldaraSkillProperties;

                if (tsp != null) {
                    tsp.SkillOverAngerRecover = 0;
                }
            }

            if(unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                // The first passive with SkillID 99999 is stored and the search stops; with a null
                // list or no match, nothing is assigned.
                foreach(GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive) {
                    if( gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }

        public override int SkillID { get { return Skill_21091._SkillID; } }

        /// <summary>
        /// No damage fields are written; every effect of this hit is a buff on the attacker.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref ZaldaraCommon.Plugins.BattleExtraParams battleExtraParms) {

            if( buf1 == null) {
                buf1 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51019).Clone();
            }

            if( buf1 != null ) {
                ZaldaraBuffProperties tap1 = buf1.Properties as ZaldaraBuffProperties;
                // tap1 is not null-checked, so template 51019 must carry ZaldaraBuffProperties; at
                // level 10, for example, BuffPer becomes 170.
                tap1.BuffAttributes.BuffPer = defper[gs.SkillLevel - 1];
                buf1.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf1);
            }

            if( buf3 == null) {
                buf3 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51029).Clone();
            }

            if( buf3 != null ) {
                ZaldaraBuffProperties tap3 = buf3.Properties as ZaldaraBuffProperties;
                // buf3 receives the same defper value as buf1, for example 470 at level 40.
                tap3.BuffAttributes.BuffPer = defper[gs.SkillLevel - 1];
                buf3.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf3);
            }

            if( buf2 == null) {
                buf2 = (BuffTemplate)attacker.mUnit.Templates.GetBuff(51015).Clone();
            }

            // Only the lifetime is changed here; buf2's BuffPer comes unchanged from template
            // 51015.
            if( buf2 != null ) {
                buf2.LifeTimeMS = 5000;
                attacker.RegistSendBuff(buf2);
            }

            // The three cloned buffs are applied to the attacker in the order buf2, buf1, buf3.
            attacker.mUnit.addBuff(buf2, attacker.mUnit, false);
            attacker.mUnit.addBuff(buf1, attacker.mUnit, false);
            attacker.mUnit.addBuff(buf3, attacker.mUnit, false);
            // Buff 10020 is applied by ID, without being cloned or reconfigured, with the attacker
            // as both its target and its source.
            attacker.mUnit.addBuff(10020, attacker.mUnit, false);
            return (int)ZaldaraCommon.Plugins.ZaldaraBattle.HITRESULT.NORMAL;
        }

        public static int _SkillID = 21091;
    }
}
