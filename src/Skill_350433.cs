/*
 * Feeds the attacker's magic attack through the physical slot at a 2.25 coefficient and puts a
 * buff cloned from template 52003 on the target. OnInit zeroes SkillOverAngerRecover and records
 * the first passive with ID 99999 in bufSkill. The clone is kept in buf after the first hit and
 * reused. Each later hit rewrites LifeTimeMS on that same object, registers it with the attacker
 * and adds it to the hitter.
 */
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using CommonAI.Zone.Formula;
using CommonAI.Zone.BuffSystem;
using SyteVio.CustomSkill;
using ZaldaraCommon.Plugins.ZaldaraUnit;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonLang;
// 恐惧光波-对主
namespace SyteVio.CustomSkill
{
    class Skill_350433 : UnitSkill
    {
        public static int _SkillID = 350433; // 对应缘灵信息下的处理

        public GameSkill bufSkill;
        /// <summary>
        /// Filled on the first hit and reused by this instance on later hits.
        /// </summary>
        private BuffTemplate buf = null;
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                var tmp = unit.mProp;
                if (tmp != null)
                {

                }
            }
            if (template != null)
            {
                ZaldaraSkillProperties skillPro = template.Properties as ZaldaraSkillProperties;
                if (info != null)
                {
                 
                }
                if (skillPro != null)
                {
                    skillPro.SkillOverAngerRecover = 0;
                }
            }
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (var items in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (items.SkillID == 99999)
                    {
                        bufSkill = items;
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
            int dmg = attacker.MirrorProp.getPropValue(ExtraPropType.MAGIC_ATK);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = dmg;
            battleExtraParms.DamageCoefficient = 2.25f;
            if (buf == null)
            {
                // If the as cast gives null, buf stays null and the lookup and Clone are tried
                // again on the next hit.
                buf = attacker.mUnit.Templates.GetBuff(52003).Clone() as BuffTemplate;
            }
            {
                if (buf != null)
                {
                    // Duration uses the attacker's physical attack and the hitter's physical
                    // defence, not the magic value used for damage; 7000 goes to Dizzyupdate as
                    // its third argument.
                    int ATK = attacker.MirrorProp.getPropValue(ExtraPropType.PHY_ATK);
                    int DEF = hitter.MirrorProp.getPropValue(ExtraPropType.PHY_DEF);
                    int max = 7000;//眩晕时间
                    buf.LifeTimeMS = SyteVio.DllInit.CustomSkillInit.Dizzyupdate(ATK, DEF, max);
                    attacker.RegistSendBuff(buf);
                }
                hitter.mUnit.addBuff(buf, attacker.mUnit, false);
            }
            return 0;
        }
    }
}
