/*
 * Skill 23002 has the same empty hit handling as the other no-extra-damage skills. On init it
 * clears over-anger recovery for ZaldaraSkillProperties templates and caches the first SkillID
 * 99999 passive of the unit in bufSkill. Its OnHitProcess returns 0 without writing any battle
 * parameter.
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
    /// 无额外伤害处理
    /// </summary>
    class Skill_23002 : UnitSkill
    {
        /// <summary>
        /// OnInit fills this with the first passive whose SkillID is 99999. It remains null if
        /// there is none or the unit's passive list is null.
        /// </summary>
        public GameSkill bufSkill = null;
        /// <summary>
        /// The ID is static and shared by all instances, and the SkillID property returns it.
        /// </summary>
        public static int _SkillID = 23002;// 伤害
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
                    // Zero means hits with this skill give no over-anger recovery. This applies
                    // only when the template's properties are ZaldaraSkillProperties.
                    Ecli.SkillOverAngerRecover = 0;
                }
            }
            // The loop runs regardless of whether the template was null. It walks the passives in
            // order and breaks on the first ID 99999, so any later duplicates are ignored.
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
        /// <summary>
        /// Leaves every field of battleExtraParms unchanged and returns 0, so this skill adds no
        /// damage setup on hit.
        /// </summary>
        protected override int OnHitProcess(ZaldaraVirtual attacker, ZaldaraVirtual hitter, AttackSource source, GameSkill gs, ref BattleExtraParams battleExtraParms)
        {
  
            return 0;
        }
        
    }
}
