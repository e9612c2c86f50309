using System.Collections.Generic;

using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Instance;
using SyteVio.Example;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.Units;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using Xunit;

namespace SyteVio.Tests
{
    /// <summary>
    /// What the host hands the plug-in, as the example builds it: the plug-in loaded by the example's
    /// loader, an attacker (a player locking the target) and a target in one zone, and the hit's source.
    /// </summary>
    class Battle
    {
        public readonly InstanceZone Zone = new InstanceZone();
        public readonly ZaldaraVirtual Attacker;
        public readonly ZaldaraVirtual Target;
        public readonly AttackSource Source = new AttackSource { Attack = new AttackInfo { Properties = new ZaldaraAttackProperties() } };
        public readonly Dictionary<int, UnitSkill> Skills;
        public readonly UnitBuff Buffs;

        public Battle()
        {
            Skills = Program.LoadPlugin(out Buffs);
            Attacker = Join(new ZaldaraInstancePlayer(new UnitInfo { Properties = new ZaldaraUnitProperties() }), 1);
            Target = Join(new InstanceUnit(new UnitInfo { Properties = new ZaldaraUnitProperties() }), 2);
            ((ZaldaraInstancePlayer)Attacker.mUnit).setLockTarget(Target.mUnit);
        }

        public ZaldaraVirtual Join(InstanceUnit unit, int force)
        {
            unit.Force = force;
            unit.MaxHP = unit.CurrentHP = 10000;
            unit.MaxMP = unit.CurrentMP = 1000;
            Zone.AddObject(unit);
            return new ZaldaraVirtual(unit);
        }

        public static void Set(ZaldaraVirtual unit, ExtraPropList.ExtraPropType type, int value)
        {
            unit.mProp.ServerData.Prop.getPropList(type).BasicValue = value;
        }

        public ZaldaraAttackSkillAttributes Attack
        {
            get { return ((ZaldaraAttackProperties)Source.Attack.Properties).AttackSkillAttributes; }
        }

        /// <summary>
        /// Runs the skill's OnInit on the attacker, then one hit on the target, from the spell when one is given.
        /// </summary>
        public BattleExtraParams Hit(int skillID, int level, int spell = 0, ZaldaraVirtual attacker = null)
        {
            attacker = attacker ?? Attacker;
            GameSkill gs = new GameSkill { SkillID = skillID, SkillLevel = level };
            SkillTemplate template = new SkillTemplate { Properties = new ZaldaraSkillProperties() };
            Skills[skillID].DoInit(gs, attacker, ref template);
            Source.FromSpell = spell == 0 ? null : new SpellTemplate { TemplateID = spell };
            // -1 tells a field the skill leaves as it was from one it sets to 0.
            BattleExtraParams param = new BattleExtraParams { MagicAtk = -1, PhyAtk = -1, DamageCoefficient = -1 };
            Assert.Equal(0, Skills[skillID].DoHitProcess(attacker, Target, Source, gs, ref param));
            return param;
        }
    }
}
