/*
 * Defines skill 340502. Init zeroes the template's SkillOverAngerRecover and keeps the first
 * passive with SkillID 99999. Each hit feeds the attacker's magical attack into the physical slot
 * at coefficient 0.5. It then gives the target buff 52003, whose lifetime Dizzyupdate derives from
 * the attacker's spell power, the target's intelligence and a 3000 ms base.
 */
using ZaldaraCommon.Plugins;
using static ZaldaraCommon.Plugins.ExtraPropList;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using CommonAI.Zone;
using CommonAI.Zone.Formula;
using SyteVio.DllInit;


namespace SyteVio.CustomSkill
{
    class Skill_340502 : UnitSkill
    {
        public GameSkill bufSkill;
        /// <summary>
        /// Created from buff template 52003 on the first hit and then kept, so every later hit
        /// re-times and re-sends this one object.
        /// </summary>
        private CommonAI.Zone.BuffTemplate buf = null;
        public Skill_340502() { }
        #region 技能初始化
        protected  override void   OnInit(GameSkill info,  ZaldaraVirtual unit, ref SkillTemplate template)
        {
            if (unit != null)
            {
                ZaldaraUnitProperties mProp = unit.mProp;
                if (mProp != null)
                {
                }
            }
            if (template != null)
            {
               ZaldaraSkillProperties mProp = template.Properties as ZaldaraSkillProperties;
               if (info != null)
               {
               }
                if (mProp != null)
                {
                    mProp.SkillOverAngerRecover = 0;
                }
            }
            //扫描单位被动技能，查找增益系列的技能
            if (unit.mProp.ServerData.Skills.UnitPassive != null)
            {
                foreach (GameSkill gs in unit.mProp.ServerData.Skills.UnitPassive)
                {
                    if (gs.SkillID == 99999)
                    {
                        bufSkill = gs;
                        break;
                    }
                }
            }
        }
        #endregion
        #region 技能ID
        public static int _SkillID = 340502;
        public override int SkillID  {
            get 
            {
                return _SkillID;
            }
        }
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
            // Example: MagicalAttack 1000 gives PhyAtk 1000 and MagicAtk 0 at coefficient 0.5.
            int MAtk = attacker.MirrorProp.getPropValue(ExtraPropType.MagicalAttack);
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = MAtk;
            battleExtraParms.DamageCoefficient = 0.5f;

            //眩晕buff
            if (buf == null)
            {
                // Built only while buf is null.
                buf = (BuffTemplate)attacker.mUnit.Templates.GetBuff(52003).Clone();
            }
            if (buf != null)
            {
                int Spell = attacker.MirrorProp.getPropValue(ExtraPropType.SpellPower);
                int Intelligence_Hitter = hitter.MirrorProp.getPropValue(ExtraPropType.Intelligence);

                // Base lifetime in milliseconds, passed to Dizzyupdate with the two stats read
                // above. The result becomes LifeTimeMS.
                int DizzyTime = 3000;
                buf.LifeTimeMS = DllInit.CustomSkillInit.Dizzyupdate(Spell,Intelligence_Hitter,DizzyTime);

                // LifeTimeMS is written before registering, so the registered buff carries this
                // hit's duration.
                attacker.RegistSendBuff(buf);
            }
            // The attacker's unit is passed as the source, and the buff is added after this hit's
            // lifetime has been set.
            hitter.mUnit.addBuff(buf, attacker.mUnit, false);
            return 0;
        }
        #endregion
    }
}
