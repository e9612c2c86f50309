/*
 * Tests each skill's init and the damage parameters its hit produces, using a fresh Battle per
 * case. Battle.Set writes a stat on a unit, and Battle.Hit runs a skill at a level (optionally
 * with a spell or another attacker) and returns the BattleExtraParams. The asserts cover the
 * coefficient, the magic and physical attack channels, element tags, MP, removed spell units and
 * kills.
 */
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using Xunit;
using static ZaldaraCommon.Plugins.ExtraPropList;

namespace SyteVio.Tests
{
    public class SkillDamageTests
    {
        [Theory]
        [InlineData(21002, 0, 1, 2)]        // the common OnInit
        [InlineData(99999999, 10, 4000, 0)]
        [InlineData(22082, 10, 1, 2)]
        [InlineData(3510010, 5, 1, 2)]      // leaves the template as it was
        public void InitSetsTheSkillTemplate(int skill, int recover, int coolDownMS, int costMP)
        {
            Battle battle = new Battle();
            ZaldaraSkillProperties properties = new ZaldaraSkillProperties { SkillOverAngerRecover = 5 };
            // The template starts with anger recover 5, cooldown 1 and MP cost 2. A row that
            // expects these values expects the field to be left alone.
            SkillTemplate template = new SkillTemplate { Properties = properties, CoolDownMS = 1, CostMP = 2 };

            // The template goes by ref, but recover is read from the properties object kept in a
            // local. A properties object swapped in by DoInit would therefore not be checked.
            battle.Skills[skill].DoInit(new GameSkill { SkillID = skill, SkillLevel = 1 }, battle.Attacker, ref template);

            Assert.Equal(recover, properties.SkillOverAngerRecover);
            Assert.Equal(coolDownMS, template.CoolDownMS);
            Assert.Equal(costMP, template.CostMP);
        }

        [Theory]
        [InlineData(320012, 1, 0.45)]
        [InlineData(70010, 1, 0.25)]        // table x 0.5
        [InlineData(70010, 8, 0.775)]
        [InlineData(70110, 1, 0.18)]
        [InlineData(70110, 8, 0.215)]
        [InlineData(70190, 1, 0.5)]         // table x 1
        [InlineData(70190, 8, 1.55)]
        [InlineData(99999999, 1, 0.1)]
        [InlineData(99999999, 5, 1.33)]     // its top level
        public void CoefficientComesFromAConstantOrTheLevelTable(int skill, int level, double coefficient)
        {
            // 70010 and 70190 share one table. At level 8 the table value is 1.55, which gives
            // 1.55 x 0.5 = 0.775 for 70010 and 1.55 for 70190.
            BattleExtraParams param = new Battle().Hit(skill, level);

            // The last argument rounds both values to 4 decimal places before comparing them.
            Assert.Equal(coefficient, param.DamageCoefficient, 4);
            Assert.Equal(-1, param.MagicAtk);
            Assert.Equal(-1, param.PhyAtk);
        }

        [Theory]
        [InlineData(23001, ExtraPropType.MagicATK, true, 0.48, 2)]
        [InlineData(331191, ExtraPropType.MgcAtk, true, 1.3, 0)]
        [InlineData(340201, ExtraPropType.extraAcPro, false, 1.75, 0)]
        [InlineData(240411, ExtraPropType.MAGATK, true, 0.15, 0)]
        [InlineData(500152, ExtraPropType.PhysicalAttack, false, 0.27, 0)]  // a physical skill
        public void AttackerStatFeedsOneChannel(int skill, ExtraPropType stat, bool magic, double coefficient, int mpGain)
        {
            Battle battle = new Battle();
            // The attacker's MP is expected to start at 1000, as the rows with no gain show. 23001
            // adds 2.
            Battle.Set(battle.Attacker, stat, 1000);

            BattleExtraParams param = battle.Hit(skill, 1);

            Assert.Equal(magic ? 1000 : 0, param.MagicAtk);
            Assert.Equal(magic ? 0 : 1000, param.PhyAtk);
            Assert.Equal(coefficient, param.DamageCoefficient, 4);
            Assert.Equal(1000 + mpGain, battle.Attacker.mUnit.CurrentMP);
        }

        [Theory]
        [InlineData(2, 2.6)]
        [InlineData(0, 2.0)]                // clamped to the first level
        [InlineData(9, 3.2)]                // clamped to the last level
        public void LevelStatOfTheAttackerPicksTheCoefficient(int skillLevel, double coefficient)
        {
            Battle battle = new Battle();
            Battle.Set(battle.Attacker, ExtraPropType.MAtk, 700);
            Battle.Set(battle.Attacker, ExtraPropType.PAtk, 300);
            // The SkillLevel stat picks the entry: 2 reads 2.6, 0 falls back to the first entry
            // (2.0) and 9 to the last (3.2).
            Battle.Set(battle.Attacker, ExtraPropType.SkillLevel, skillLevel);

            BattleExtraParams param = battle.Hit(5100210, 1);

            Assert.Equal(700, param.MagicAtk);
            Assert.Equal(300, param.PhyAtk);
            Assert.Equal(coefficient, param.DamageCoefficient, 4);
        }

        [Theory]
        [InlineData(24010, ExtraPropType.PropFireDamage, ZaldaraAttackSkillAttributes.ElementType.ELEMENT_FIRE, -800)]
        [InlineData(600011, ExtraPropType.FengDamage, ZaldaraAttackSkillAttributes.ElementType.Feng, 0)]
        public void ElementDamageRetagsTheAttack(int skill, ExtraPropType stat, ZaldaraAttackSkillAttributes.ElementType element, int per)
        {
            Battle battle = new Battle();
            // The element stat of 80 goes straight into ElementDamage. The per-value is -800 for
            // fire and 0 for Feng.
            Battle.Set(battle.Attacker, stat, 80);

            BattleExtraParams param = battle.Hit(skill, 1);

            Assert.Equal(element, battle.Attack.elementType);
            Assert.Equal(80, param.ElementDamage);
            Assert.Equal(per, param.ElementDamagePer);
        }

        [Theory]
        [InlineData(0, 0.24)]               // table x 1.2
        [InlineData(220101, 0.08)]
        public void SpellOfTheHitOverridesTheCoefficient(int spell, double coefficient)
        {
            // With spell 0 the coefficient is the table value x 1.2. Spell 220101 replaces it with
            // 0.08.
            Assert.Equal(coefficient, new Battle().Hit(22010, 1, spell).DamageCoefficient, 4);
        }

        [Theory]
        [InlineData(false, 300, -1)]
        [InlineData(true, 0, 0)]            // 10053 makes the target immune
        public void ImmuneTargetTakesNoDamage(bool immune, int magicAtk, double coefficient)
        {
            Battle battle = new Battle();
            Battle.Set(battle.Attacker, ExtraPropType.FinalPremiumMagicAttack, 1000);
            if (immune)
            {
                // With 10053 on the target, both attack channels and the coefficient drop to 0.
                // Without it, the magic channel reads 300 and the coefficient -1.
                battle.Target.mUnit.addBuff(10053, battle.Target.mUnit);
            }

            BattleExtraParams param = battle.Hit(24030, 1);

            Assert.Equal(magicAtk, param.MagicAtk);
            Assert.Equal(0, param.PhyAtk);
            Assert.Equal(coefficient, param.DamageCoefficient, 4);
        }

        [Theory]
        [InlineData(25092, 2, 19.5, true, true)]
        [InlineData(25090, 2, 0, false, false)]
        [InlineData(0, 1, 0, false, false)]     // same force as the attacker
        [InlineData(0, 2, 19.5, true, false)]
        public void TemplateAndForceOfTheTargetDecideTheHit(int template, int force, double coefficient, bool spellUnitRemoved, bool killed)
        {
            Battle battle = new Battle();
            InstanceZoneObject spellUnit = new InstanceZoneObject();
            battle.Zone.AddObject(spellUnit);
            // The spell unit joins the zone first so that its removal can be seen in Zone.Objects.
            battle.Source.FromSpellUnit = spellUnit;
            battle.Target.mUnit.Info.TemplateID = template;
            battle.Target.mUnit.Force = force;

            BattleExtraParams param = battle.Hit(350892, 1);

            Assert.Equal(coefficient, param.DamageCoefficient, 4);
            Assert.Equal(spellUnitRemoved, !battle.Zone.Objects.Contains(spellUnit));
            // Template 25092 kills the target and removes the spell unit. Force 2 without that
            // template removes only the spell unit. Killer stays null unless the target dies.
            Assert.Equal(killed, !battle.Target.mUnit.IsActive);
            Assert.Equal(killed ? battle.Attacker.mUnit : null, battle.Target.mUnit.Killer);
        }
    }
}
