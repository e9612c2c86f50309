/*
 * Combines a weak physical hit with a stun-type buff whose length depends on both units. OnInit
 * zeroes SkillOverAngerRecover and caches the first passive with SkillID 99999 in bufSkill. On
 * each hit, OnHitProcess sets PhyAtk from attacker property 6 with coefficient 0.50. It then
 * lazily builds the buff from template 52003, recomputes its lifetime, registers it on the
 * attacker and adds it to the hitter.
 */
using CommonAI.Utility.Event;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using CommonAI.Zone.Instance.Wipe;
using static ZaldaraCommon.Plugins.ExtraPropList;

namespace SyteVio.CustomSkill
{
    class Skill_350502 : UnitSkill
    {
        public static int _SkillID = 350502;
        public GameSkill bufSkill;
        /// <summary>
        /// One buff object per skill instance, created on the first hit and reused afterwards, so
        /// each hit overwrites its LifeTimeMS before applying it.
        /// </summary>
        private BuffTemplate buf = null;
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var u = unit.mProp;
                if (u != null)
                {
                }
            }
            if (template != null)
            {
                var t = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                }
                if (t != null)
                {
                    t.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var data in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (data.SkillID == 99999)
                    {
                        bufSkill = data;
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
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, CommonAI.Zone.Formula.AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int ATK = attacker.MirrorProp.getPropValue((ExtraPropType)6);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = ATK;
            // Half-strength scaling, e.g. a value of 1000 enters as PhyAtk 1000 with coefficient
            // 0.5.
            battleExtraParms.DamageCoefficient = 0.50f;
            // The template lookup and Clone run only on the first hit; later hits reuse the cached
            // object.
            if (buf == null)
            {
                buf =
                    (BuffTemplate)attacker.mUnit.Templates.GetBuff(52003).Clone();
            }
            if(buf!=null)
            {
                // Attacker property 52 and hitter property 53 adjust the base duration.
                int Vo = attacker.MirrorProp.getPropValue((ExtraPropType)52);
                int Vi = hitter.MirrorProp.getPropValue((ExtraPropType)53);
                int dizzy_time = 5000;   //击晕时间为5秒

                // Dizzyupdate combines the two property values with the 5000 ms base, and its
                // result becomes the buff lifetime in milliseconds.
                buf.LifeTimeMS = SyteVio.DllInit.CustomSkillInit.Dizzyupdate(Vo, Vi, dizzy_time);
                // Registered on the attacker before the same object is added to the hitter.
                attacker.RegistSendBuff(buf);
            }
            // The attacker's unit is passed as the buff's source.
            hitter.mUnit.addBuff(buf, attacker.mUnit);
            return 0;
        }
    }
}
