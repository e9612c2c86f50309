/*
 * Skill 340605 takes a flat 625 HP on every hit. OnHitProcess sets the damage coefficient to 0 and
 * subtracts 625 HP from the hitter directly, credited to the attacker's unit, so the amount does
 * not depend on either side's stats. OnInit zeroes over-anger recovery on ZaldaraSkillProperties
 * templates and caches the unit's SkillID 99999 passive.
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
    /// 伤害 伤害：固定625
    /// </summary>
    class Skill_340605 : UnitSkill
    {
        /// <summary>
        /// Set by OnInit to the first passive with SkillID 99999. It stays null if none is found.
        /// </summary>
        public GameSkill bufSkill = null;
        public static int _SkillID = 340605;// 伤害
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
            // Scans passives in order, and the break keeps the first match.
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
            // No attack values are written here, only a zero coefficient. The HP loss comes from
            // the AddHP call below.
            battleExtraParms.DamageCoefficient = 0; 
            // Takes a fixed 625 HP regardless of attack or defense values, with the attacker's
            // unit named as the source.
            hitter.mUnit.AddHP(-625, attacker.mUnit);
            

            return 0;
        }


    }
}
