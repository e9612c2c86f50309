/*
 * Tests how the buff handler reacts when a buff hits a unit and when a buff ends, each on a fresh
 * Battle. Hit sends a buff template through OnHit, and End passes a newly built buff state to
 * OnBuffEnd. After each call the tests read the units' HP, MP, hate, buffs, cooldowns, life and
 * lock target.
 */
using System.Collections.Generic;
using System.Linq;

using CommonAI.Zone;
using CommonAI.Zone.Helper;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.Units;
using Xunit;

namespace SyteVio.Tests
{
    public class BuffManagerTests
    {
        /// <summary>
        /// Each call overwrites FromBuff on the battle's single Source object, so a hit always
        /// carries the buff passed most recently. OnHit's result is returned unchanged;
        /// BuffHitChangesHpOrMp expects 0.
        /// </summary>
        static int Hit(Battle battle, int buff)
        {
            battle.Source.FromBuff = battle.Zone.Templates.GetBuff(buff);
            return battle.Buffs.OnHit(battle.Target, battle.Attacker, battle.Source);
        }

        static void End(Battle battle, int buff)
        {
            // The state is built from the zone's template and the attacker's unit, so a test can
            // end a buff that was never added to the target.
            battle.Buffs.OnBuffEnd(battle.Target, new InstanceUnit.BuffState(battle.Zone.Templates.GetBuff(buff), battle.Attacker.mUnit));
        }

        [Theory]
        [InlineData(30096, 7300, 100)]      // heals 13001 x 10 / 100 = 1300
        [InlineData(30099, 6000, 700)]      // MP + 3000 x 20 / 100
        [InlineData(62137, 3000, 100)]
        [InlineData(63006, 3250, 100)]
        [InlineData(31606, 2750, 100)]      // loses 13001 / 4 = 3250
        [InlineData(31610, 5000, 100)]      // loses 13001 / 13 = 1000
        public void BuffHitChangesHpOrMp(int buff, int hp, int mp)
        {
            Battle battle = new Battle();
            InstanceUnit target = battle.Target.mUnit;
            // The rows follow from these starting values: 30096 gives 6000 + 1300 = 7300 HP, 30099
            // gives 100 + 600 = 700 MP, 31606 gives 6000 - 3250 = 2750, and 31610 gives 6000 -
            // 1000 = 5000.
            target.MaxHP = 13001;
            target.CurrentHP = 6000;
            target.MaxMP = 3000;
            target.CurrentMP = 100;

            Assert.Equal(0, Hit(battle, buff));

            Assert.Equal(hp, target.CurrentHP);
            Assert.Equal(mp, target.CurrentMP);
        }

        [Fact]
        public void TauntZeroesOnlyTheAttackersHate()
        {
            Battle battle = new Battle();
            InstanceUnit other = new InstanceUnit(new UnitInfo { Properties = new ZaldaraUnitProperties() });
            HateSystem hate = battle.Target.GetHateSystem();
            hate.OnHitted(battle.Attacker.mUnit, battle.Source, 5000);
            hate.OnHitted(other, battle.Source, 3000);

            Hit(battle, 30093);

            List<HateSystem.HateInfo> list = new List<HateSystem.HateInfo>();
            hate.GetHateList(list);
            // Single also fails if a unit shows up more than once, so each unit must keep exactly
            // one hate entry. Only the attacker's 5000 drops to 0.
            Assert.Equal(0, list.Single(h => h.Unit == battle.Attacker.mUnit).HateValue);
            Assert.Equal(3000, list.Single(h => h.Unit == other).HateValue);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void Buff62167AddsTwoBuffsOnlyWith62164(bool marked)
        {
            Battle battle = new Battle();
            if (marked)
            {
                // Without 62164 on the target, neither 30158 nor 62168 may appear after the hit.
                battle.Target.mUnit.addBuff(62164, battle.Target.mUnit);
            }

            Hit(battle, 62167);

            Assert.Equal(marked, battle.Target.mUnit.GetBuffByID(30158) != null);
            Assert.Equal(marked, battle.Target.mUnit.GetBuffByID(62168) != null);
        }

        [Theory]
        [InlineData(62110)]
        [InlineData(62126)]
        [InlineData(62138)]
        public void EndOfTheBuffKillsItsCarrier(int buff)
        {
            Battle battle = new Battle();

            End(battle, buff);

            Assert.False(battle.Target.mUnit.IsActive);
            // The recorded killer must be the carrier itself, not the attacker whose unit End
            // passed in.
            Assert.Same(battle.Target.mUnit, battle.Target.mUnit.Killer);
        }

        [Theory]
        [InlineData(91001, 32001)]
        [InlineData(91002, 32002)]
        public void EndOfTheBuffStartsA90SecondCooldown(int buff, int skill)
        {
            Battle battle = new Battle();

            End(battle, buff);

            // Dictionary equality compares contents, so an extra cooldown or any length other than
            // 90000 ms fails.
            Assert.Equal(new Dictionary<int, int> { { skill, 90000 } }, battle.Target.mUnit.SkillCD);
        }

        [Fact]
        public void EndOf31405RemovesItsRelatedBuffs()
        {
            Battle battle = new Battle();
            foreach (int buff in new[] { 31100, 31101, 31102, 31104, 31105, 31106, 31500, 31501, 31502, 52004 })
            {
                battle.Target.mUnit.addBuff(buff, battle.Attacker.mUnit);
            }

            End(battle, 31405);

            // Of the ten buffs added, 31101 alone must remain.
            Assert.Equal(new[] { 31101 }, battle.Target.mUnit.Buffs.Select(b => b.ID));
        }

        [Theory]
        [InlineData(3, 4, true, true)]      // 5 away, within 10
        [InlineData(9, 9, true, false)]
        [InlineData(3, 4, false, false)]    // the target is no longer active
        public void EndOfAutoFollowKeepsOnlyANearActiveLockTarget(float x, float y, bool active, bool kept)
        {
            Battle battle = new Battle();
            ((ZaldaraConfig)battle.Zone.Templates.ExtConfig).SUMMON_IDLEFOLLOW_DISTANCE_MAX = 10;
            // The limit is 10 and the first row is 5 away. Measured the same way, (9,9) is about
            // 12.7 away, so the lock is dropped. An inactive target is dropped even when it is
            // near.
            battle.Target.mUnit.X = x;
            battle.Target.mUnit.Y = y;
            battle.Target.mUnit.IsActive = active;

            End(battle, 10049);

            Assert.Equal(kept ? battle.Target.mUnit : null, ((ZaldaraInstancePlayer)battle.Attacker.mUnit).getLockTarget());
        }
    }
}
