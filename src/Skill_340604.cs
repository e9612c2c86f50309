/*
 * Skill 340604 turns hits into magic damage. OnHitProcess puts the attacker's property 6 into
 * MagicAtk, zeroes physical attack and sets a 2.5 coefficient. It raises the coefficient to 11.5
 * when the hit comes from spell template 3406042 and a GameSkill was passed. OnInit prepares the
 * template and caches the passive with SkillID 99999 in bufSkill.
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
    /// 伤害 伤害：魔攻2.5
    /// </summary>
    class Skill_340604 : UnitSkill
    {
        /// <summary>
        /// Holds the first passive with SkillID 99999 found by OnInit. It stays null when none
        /// exists.
        /// </summary>
        public GameSkill bufSkill = null;
        public static int _SkillID = 340604;// 伤害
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
            // The scan follows list order and breaks on the first ID 99999.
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
            // The same property type 6 that the physical skills read is used here as the magic
            // attack value. A value of 2000 becomes MagicAtk 2000 with PhyAtk 0.
            int atknumber = attacker.MirrorProp.getPropValue((ZaldaraCommon.Plugins.ExtraPropList.ExtraPropType)6);
            battleExtraParms.MagicAtk = atknumber;
            battleExtraParms.PhyAtk = 0;
            battleExtraParms.DamageCoefficient = 2.5f; 
            // The 2.5 set above is the default. It is replaced only when all three checks pass: a
            // spell source, template ID 3406042 and a non-null gs. Non-spell hits and any other
            // spell keep 2.5.
            SpellTemplate spell = source.FromSpell;
            if (spell != null)
            {
                if (spell.TemplateID == 3406042)
                {
                    if (gs!=null)
                    {
                        battleExtraParms.DamageCoefficient = 11.5f;
                    }
                }
            }
            return 0;
        }


    }
}
