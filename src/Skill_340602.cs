/*
 * Skill 340602 turns each hit into physical damage at a 1.75 coefficient. OnInit clears over-anger
 * recovery on ZaldaraSkillProperties templates and keeps the unit's first SkillID 99999 passive in
 * bufSkill. OnHitProcess copies the attacker's property 6 from MirrorProp into PhyAtk and zeroes
 * MagicAtk. The values reach the caller through the ref battleExtraParms, and the method returns
 * 0.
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
    /// 伤害 伤害：物攻1.75
    /// </summary>
    class Skill_340602 : UnitSkill
    {
        /// <summary>
        /// Holds the first SkillID 99999 passive found by OnInit. It stays null when there is none
        /// or the passive list is null.
        /// </summary>
        public GameSkill bufSkill = null;
        /// <summary>
        /// The ID is a static field shared by all instances, and the SkillID property returns it.
        /// </summary>
        public static int _SkillID = 340602;// 伤害
        /// <summary>
        /// Called when the skill is bound to a unit. It zeroes over-anger recovery on the
        /// template's skill properties when they are ZaldaraSkillProperties.
        /// </summary>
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
            // The passive search runs in list order no matter what happened to the template, and
            // the break keeps the first match.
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
            // Uses the same property type 6 from MirrorProp as the other physical skills, cast
            // from the literal to the enum.
            int atknumber = attacker.MirrorProp.getPropValue((ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType)6);
            // With MagicAtk at 0, only the physical value counts. A read value of 2000 goes out as
            // PhyAtk 2000 with DamageCoefficient 1.75.
            battleExtraParms.MagicAtk = 0;
            battleExtraParms.PhyAtk = atknumber;
            battleExtraParms.DamageCoefficient = 1.75f; 
            return 0;
        }
        
    }
}
