/*
 * Skill 340603 deals physical damage at a 4.25 coefficient and stuns the target. OnHitProcess
 * first sets battleExtraParms from the attacker's property 6, then builds the stun. Buff template
 * 52003 is cloned once and cached in buf. Its lifetime is recomputed on every hit by
 * CustomSkillInit.Dizzyupdate, from the attacker's property 52 against the hitter's property 53.
 * The buff is then registered on the attacker with RegistSendBuff and added to the hitter.
 */
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;

using CommonLang;
using ZaldaraCommon.Plugins.Units;
using static CommonAI.Zone.Helper.HateSystem;
using CommonAI.Zone.Helper;
using ZaldaraCommon.Plugins.PropertyList;
using CommonNetwork.Invokes;
using ZaldaraCommon.Plugins.SpellList;
using ZaldaraCommon.Plugins.ItemList;
using CommonAI.Zone.Templates.World;
using System.Net.Sockets;
using System.Linq.Expressions;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Buffs;
using ZaldaraCommon.Plugins.ZaldaraPlayerSettingData;
using CommonNetwork;
using CommonAttribute.Instance;
using ZaldaraSelfExpansion;
using ZaldaraSelfExpansion.Assets;
namespace SyteVio.CustomSkill
{
    /// <summary>
    /// 伤害 伤害：物攻4.25，附加眩晕
    /// </summary>
    class Skill_340603 : UnitSkill
    {
        /// <summary>
        /// OnInit sets this to the first passive with SkillID 99999. It stays null if none is
        /// found.
        /// </summary>
        public GameSkill bufSkill = null;
        public static int _SkillID = 340603;// 伤害
        protected override void OnInit(GameSkill info, ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties atkProp = unit.mProp;
                if (atkProp != null)
                {
                }
            }
            if (template != null)
            {
                ZaldaraSkillProperties Ecli = template.Properties as ZaldaraSkillProperties;

                if (info != null)
                {
                }
                if (Ecli != null)
                {
                    Ecli.SkillOverAngerRecover = 0;
                }
            }
            // Passives are scanned in order, and the break keeps only the first ID 99999.
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill skill in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (skill.SkillID == 99999)
                    {
                        bufSkill= skill;
                        break;
                    }
                }
            }
        }
        public override int SkillID
        {
            get { return _SkillID; }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            int atknumber = attacker.MirrorProp.getPropValue((ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType)6);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atknumber;
            battleExtraParms.DamageCoefficient = 4.25f; 
            // The clone is made on the first hit and kept for the life of this skill instance.
            // Every later hit reuses the same template object and overwrites its lifetime.
            if (buf == null)
            {
                buf= (BuffTemplate)attacker.mUnit.Templates.GetBuff(52003).Clone();
            }
            if (buf != null)
            {
                // The base stun is 5000 ms, scaled by the gap between the two values. For example,
                // 8000 against 3000 gives a factor of 1 + 5000/10000 = 1.5, so LifeTimeMS is 7500.
                int ctrlPower = attacker.MirrorProp.getPropValue((ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType)52);
                int ctrlRes =hitter.MirrorProp.getPropValue((ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType)53);
                int dizzy_time = 5000;

                    buf.LifeTimeMS = DllInit.CustomSkillInit.Dizzyupdate(ctrlPower,ctrlRes, dizzy_time);
                   attacker.RegistSendBuff(buf);

            }
            
            // The cached template is passed with the lifetime just set, and the attacker's unit is
            // the sender.
            hitter.mUnit.addBuff(buf,attacker.mUnit,false);
            return 0;
        }
        /// <summary>
        /// Per-instance cache of the cloned stun template. It starts null and is filled by the
        /// first OnHitProcess call.
        /// </summary>
        private BuffTemplate buf=null;

    }
}
