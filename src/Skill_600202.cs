/*
 * Skill 600202 puts the attacker's physical attack into magic attack for each hit. It scales
 * damage by a level-picked coefficient times 1.2 and puts buff 52004 on the target. It clones the
 * buff template once per instance and keeps it in buf, then resets its lifetime on each hit from
 * the attacker's haste and the target's anti_haste. OnInit sets the over-anger recovery to zero
 * and keeps the first passive with SkillID 99999.
 */
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.Instance;
using static ZaldaraCommon.Plugins.ExtraPropList;

namespace SyteVio.CustomSkill
{
    class Skill_600202 : UnitSkill
    {
        public static int _SkillID = 600202;
        public GameSkill bufSkill = null;
        /// <summary>
        /// A clone of buff template 52004, made on the first hit and reused after that, so each hit
        /// overwrites its LifeTimeMS.
        /// </summary>
        BuffTemplate buf = null;

        private int[] SkillDamage = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };//没用
        /// <summary>
        /// Forty entries that start at 0.15 and rise by 0.006 to 0.384; the index is lv - 1.
        /// </summary>
        private float[] Coefficient = new float[] 
        { 0.15f, 0.156f, 0.162f, 0.168f, 0.174f, 0.180f, 0.186f, 0.192f, 0.198f, 0.204f
            ,0.21f,0.216f,0.222f, 0.228f, 0.234f, 0.240f, 0.246f, 0.252f, 0.258f, 0.264f
            ,0.27f,0.276f,0.282f, 0.288f, 0.294f, 0.300f, 0.306f, 0.312f, 0.318f, 0.324f
            ,0.33f,0.336f,0.342f, 0.348f, 0.354f, 0.360f, 0.366f, 0.372f, 0.378f, 0.384f
        };

        public Skill_600202()
            : base()
        {

        }
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties prop = unit.mProp;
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
                foreach (var t in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (t.SkillID == 99999)
                    {
                        bufSkill = t;

                        break;
                    }
                }
        }
        public override int SkillID
        {
            get { return _SkillID; }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, CommonAI.Zone.Formula.AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int power = 1;
            // atk goes into MagicAtk and PhyAtk is set to 0, so this hit is scored as magic damage
            // from physical attack.
            power = attacker.MirrorProp.getPropValue(ExtraPropType.atk);
            battleExtraParms.MagicAtk = power;
            battleExtraParms.PhyAtk = 0;

            // god_attr_2 serves as the level, as in Skill_5100110.
            int lv = attacker.MirrorProp.getPropValue(ExtraPropType.god_attr_2);
            // Raises an lv of 0 or less to 1. For example, lv 10 reads index 9: 0.204 * 1.2 =
            // 0.2448.
            if (lv <= 1)
                lv = 1;
            battleExtraParms.DamageCoefficient = Coefficient[lv - 1] * 1.2f;

            
            if (buf == null)
            {
                // This class edits and sends only the clone, never the template object that
                // GetBuff returns.
                buf = (BuffTemplate)attacker.mUnit.Templates.GetBuff(52004).Clone();
            }

            if (buf != null)
            {
                int haste_May = attacker.MirrorProp.getPropValue(ExtraPropType.haste);
                int haste_enemy = hitter.MirrorProp.getPropValue(ExtraPropType.anti_haste);

                // A base time of 3000 ms goes to Speedupdate along with both haste values, and the
                // result becomes the buff's lifetime for this hit.
                int life = 3000;
                buf.LifeTimeMS = SyteVio.DllInit.CustomSkillInit.Speedupdate(haste_May, haste_enemy, life);

                // The buff is registered for sending on the attacker before addBuff applies it to
                // the hitter, with the attacker's unit as its source.
                attacker.RegistSendBuff(buf);
            }
            // Every hit applies the same cached buff object.
            hitter.mUnit.addBuff(buf, attacker.mUnit, false);
            return 0;
        }
    }
}
