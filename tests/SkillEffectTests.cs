/*
 * Tests the side effects of skill hits: buffs landing or being removed, HP loss and heals, kills,
 * hate, summons, cooldowns and follow-up skills. Each test builds a fresh Battle, sets stats with
 * Battle.Set or adds buffs directly, runs Battle.Hit or a skill's DoSummonUnit, then reads the
 * state of the target, attacker or summon. Nothing is shared between tests except the zone
 * templates inside each Battle.
 */
using System.Collections.Generic;

using CommonAI.Zone;
using CommonAI.Zone.Helper;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using Xunit;
using static ZaldaraCommon.Plugins.ExtraPropList;

namespace SyteVio.Tests
{
    public class SkillEffectTests
    {
        [Theory]
        [InlineData(21051, 1, 0, ExtraPropType.PropType_EquipAttackSpeed, ExtraPropType.PropType_EquipBrotherSpeed, 52004, 3600, 0)]
        [InlineData(21022, 1, 0, ExtraPropType.PropType_EquipAttackSpeed, ExtraPropType.PropType_EquipBrotherSpeed, 52004, 3600, 0)]
        [InlineData(23042, 1, 230421, ExtraPropType.BuffAtk, ExtraPropType.DeBuffRes, 52003, 1200, 0)]
        [InlineData(21010, 2, 0, ExtraPropType.STA, ExtraPropType.STA, 51017, 5000, 76)]
        public void ClonedBuffIsSentAndLandsOnTheTarget(int skill, int level, int spell, ExtraPropType attackerStat, ExtraPropType targetStat, int buff, int lifeTimeMS, int buffPer)
        {
            Battle battle = new Battle();
            Battle.Set(battle.Attacker, attackerStat, 3000);
            // The attacker and target get different values so that a BuffPer computed from them
            // can tell the two apart. Only the 21010 row expects a non-zero BuffPer (76).
            Battle.Set(battle.Target, targetStat, 1000);

            battle.Hit(skill, level, spell);

            InstanceUnit.BuffState state = battle.Target.mUnit.GetBuffByID(buff);
            Assert.Same(battle.Attacker.mUnit, state.Sender);
            Assert.Equal(lifeTimeMS, state.Data.LifeTimeMS);
            Assert.Equal(buffPer, ((ZaldaraBuffProperties)state.Data.Properties).BuffAttributes.BuffPer);
            Assert.Contains(state.Data, battle.Attacker.SentBuffs);
            // The template's lifetime staying at 0, while the landed buff carries the row's
            // lifetime, shows that the landed data is a copy and the shared template was not
            // edited.
            Assert.Equal(0, battle.Zone.Templates.GetBuff(buff).LifeTimeMS);
        }

        [Theory]
        [InlineData(23070, 10006, 51043)]   // 35 of 99 rolls, only on a target with 10006
        [InlineData(22090, 0, 10005)]       // 25 of 99 rolls
        public void ChanceBuffLandsOnSomeHitsOnly(int skill, int neededBuff, int buff)
        {
            Battle battle = new Battle();
            if (neededBuff != 0)
            {
                // This runs on the same Battle as the count below. The 200 hits without 10006 must
                // land nothing before the needed buff is added.
                Assert.Equal(0, CountLanded(battle, skill, buff));
                battle.Target.mUnit.addBuff(neededBuff, battle.Attacker.mUnit);
            }

            int landed = CountLanded(battle, skill, buff);

            // At 25/99 about 50 of 200 hits should land, and at 35/99 about 71. The range fails
            // only if the buff never lands or always lands.
            Assert.InRange(landed, 1, 199);
        }

        static int CountLanded(Battle battle, int skill, int buff)
        {
            int landed = 0;
            for (int i = 0; i < 200; i++)
            {
                battle.Hit(skill, 1);
                if (battle.Target.mUnit.GetBuffByID(buff) != null)
                {
                    landed++;
                    // The buff is removed after each landing, so every hit starts on a target
                    // without it and a buff still present cannot be counted twice.
                    battle.Target.mUnit.removeBuff(buff);
                }
            }
            return landed;
        }

        [Theory]
        [InlineData(23050, 0, 81021, true)]
        [InlineData(350013, 0, 90002, true)]
        [InlineData(350013, 90015, 90002, false)]   // a target with 90015 gets no 90002
        [InlineData(351006, 62158, 62158, false)]   // removed
        public void BuffIsAddedOrRemovedByID(int skill, int carried, int buff, bool carriedAfter)
        {
            Battle battle = new Battle();
            if (carried != 0)
            {
                // The target is added as the sender of its own carried buff.
                battle.Target.mUnit.addBuff(carried, battle.Target.mUnit);
            }

            battle.Hit(skill, 1);

            Assert.Equal(carriedAfter, battle.Target.mUnit.GetBuffByID(buff) != null);
        }

        [Fact]
        public void FixedHpLossReplacesTheFormulaDamage()
        {
            Battle battle = new Battle();
            Battle.Set(battle.Attacker, ExtraPropType.MagicalAttack, 500);

            BattleExtraParams param = battle.Hit(340505, 1);

            // The coefficient is 0 while the 500 magical-attack stat shows up in PhyAtk, and the
            // target ends at a fixed 9000 HP.
            Assert.Equal(0, param.DamageCoefficient);
            Assert.Equal(500, param.PhyAtk);
            Assert.Equal(9000, battle.Target.mUnit.CurrentHP);
        }

        [Theory]
        [InlineData(400151, 4750)]
        [InlineData(400152, 4500)]
        [InlineData(400153, 4750)]
        [InlineData(400154, 4750)]
        public void HpLossIsAShareOfTheCurrentHp(int skill, int hp)
        {
            Battle battle = new Battle();
            battle.Target.mUnit.CurrentHP = 5000;

            // Starting from 5000, 4750 is a loss of 250 (5%) and 4500 a loss of 500 (10%).
            battle.Hit(skill, 1);

            Assert.Equal(hp, battle.Target.mUnit.CurrentHP);
        }

        [Theory]
        [InlineData(3000, 7500)]
        [InlineData(400, 5000)]             // below the target's absorb the heal is 0
        public void HealIsTheAttackOverTheTargetsAbsorb(int attack, int hp)
        {
            Battle battle = new Battle();
            Battle.Set(battle.Attacker, ExtraPropType.PhyAtk, attack);
            Battle.Set(battle.Target, ExtraPropType.OppositeMagicAtkAbsoRate, 500);
            battle.Attacker.mUnit.CurrentHP = 5000;

            // The attacker heals itself by attack minus the target's absorb: 3000 - 500 = 2500,
            // giving 7500. At 400 the result would be below 0, so it heals nothing and stays at
            // 5000.
            battle.Hit(3703035, 1);

            Assert.Equal(hp, battle.Attacker.mUnit.CurrentHP);
        }

        [Theory]
        [InlineData(40, (UnitInfo.UnitType)0, false, 1304)]    // (int)(0.098 x 3000) + 10
        [InlineData(0, (UnitInfo.UnitType)0, false, 1070)]     // the tier is clamped to 1
        [InlineData(40, UnitInfo.UnitType.Ghost, false, 1000)]
        [InlineData(40, (UnitInfo.UnitType)0, true, 1000)]     // 10053 makes the target immune
        public void HealTakesAShareOfMaxHp(int tier, UnitInfo.UnitType type, bool immune, int hp)
        {
            Battle battle = new Battle();
            // Tier 40 heals (int)(0.098 x 3000) + 10 = 304, so 1000 becomes 1304. Tier 0 is
            // treated as 1 and heals 70.
            Battle.Set(battle.Attacker, ExtraPropType.ShowStoneID, tier);
            battle.Target.mUnit.MaxHP = 3000;
            battle.Target.mUnit.CurrentHP = 1000;
            battle.Target.mUnit.Info.UType = type;
            if (immune)
            {
                battle.Target.mUnit.addBuff(10053, battle.Target.mUnit);
            }

            // A Ghost target and a target with 10053 both stay at 1000.
            battle.Hit(400091, 1);

            Assert.Equal(hp, battle.Target.mUnit.CurrentHP);
        }

        [Theory]
        [InlineData(350439, false)]
        [InlineData(400141, true)]
        public void KillRecordsTheKiller(int skill, bool byAttacker)
        {
            Battle battle = new Battle();

            battle.Hit(skill, 1);

            Assert.False(battle.Target.mUnit.IsActive);
            Assert.Equal(0, battle.Target.mUnit.CurrentHP);
            // 350439 records the target as its own killer, and 400141 records the attacker. Either
            // way the target's HP reaches 0 and it becomes inactive.
            Assert.Same(byAttacker ? battle.Attacker.mUnit : battle.Target.mUnit, battle.Target.mUnit.Killer);
        }

        [Theory]
        [InlineData(false, 300, 10000)]
        [InlineData(true, 600, 0)]          // 51004 doubles the kill heal, 52012 executes the target
        public void KillHealAndExecute(bool marked, int killRecoverHP, int targetHP)
        {
            Battle battle = new Battle();
            Battle.Set(battle.Attacker, ExtraPropType.Attack, 100);
            battle.Attacker.mUnit.CurrentHP = 5000;
            if (marked)
            {
                battle.Attacker.mUnit.addBuff(51004, battle.Attacker.mUnit);
                // 51004 goes on the attacker, and 52012 goes on the target with the attacker as
                // sender.
                battle.Target.mUnit.addBuff(52012, battle.Attacker.mUnit);
            }

            BattleExtraParams param = battle.Hit(22030, 2);

            Assert.Equal(0.93, param.DamageCoefficient, 4);
            Assert.Equal(120, battle.Attack.SkillAtk);
            Assert.Equal(killRecoverHP, param.KillRecoverHP);
            Assert.Equal(targetHP, battle.Target.mUnit.CurrentHP);
            // Only the marked row gives the attacker 81006. The coefficient 0.93 and SkillAtk 120
            // are the same in both rows.
            Assert.Equal(marked, battle.Attacker.mUnit.GetBuffByID(81006) != null);
        }

        [Fact]
        public void ThreatAddsThriceTheAttackAndTheTopHate()
        {
            Battle battle = new Battle();
            InstanceUnit other = new InstanceUnit(new UnitInfo { Properties = new ZaldaraUnitProperties() });
            battle.Target.GetHateSystem().OnHitted(other, battle.Source, 2000);
            Battle.Set(battle.Attacker, ExtraPropType.PropType_Atk_Phy, 500);

            battle.Hit(21020, 1);

            List<HateSystem.HateInfo> hate = new List<HateSystem.HateInfo>();
            battle.Target.GetHateSystem().GetHateList(hate);
            Assert.Same(battle.Attacker.mUnit, hate[0].Unit);
            // The attacker's hate is 3 x 500 + 2000 = 3500, which puts it first in the list ahead
            // of the other unit's unchanged 2000.
            Assert.Equal(3500, hate[0].HateValue);
            Assert.Equal(2000, hate[1].HateValue);
        }

        [Fact]
        public void SummonTakesTheOwnersStats()
        {
            Battle battle = new Battle();
            Battle.Set(battle.Attacker, ExtraPropType.FinalPremiumMagicAttack, 800);
            Battle.Set(battle.Attacker, ExtraPropType.FinalPhysicalAttack, 600);
            Battle.Set(battle.Attacker, ExtraPropType.HpMax, 12345);
            UnitInfo summonInfo = new UnitInfo { Properties = new ZaldaraUnitProperties() };

            // DoSummonUnit must return true and write the owner's stats into summonInfo, which it
            // receives by ref.
            Assert.True(battle.Skills[24050].DoSummonUnit(battle.Attacker, new SummonUnit(), ref summonInfo, new GameSkill { SkillID = 24050, SkillLevel = 3 }));

            UnitPropData summon = ((ZaldaraUnitProperties)summonInfo.Properties).ServerData.Prop;
            Assert.Equal(800, summon[ExtraPropType.MagicAttack].BasicValue);
            Assert.Equal(600, summon[ExtraPropType.PhysicalAttack].BasicValue);
            // Max HP and HP are a fifth of the owner's: 12345 / 5 = 2469. The skill level 3 is
            // copied from the GameSkill.
            Assert.Equal(2469, summon[ExtraPropType.HpMax].BasicValue);
            Assert.Equal(2469, summon[ExtraPropType.Hp].BasicValue);
            Assert.Equal(3, summon[ExtraPropType.SkillLevel].BasicValue);
        }

        [Fact]
        public void SummonCarriesTheGodSkillLevelThatItsHitReads()
        {
            Battle battle = new Battle();
            battle.Attacker.mProp.ServerData.godData.GodSkillLv = 3;
            Battle.Set(battle.Attacker, ExtraPropType.atk, 400);
            Battle.Set(battle.Attacker, ExtraPropType.mag, 900);
            UnitInfo summonInfo = new UnitInfo { Properties = new ZaldaraUnitProperties() };
            battle.Skills[31001].DoSummonUnit(battle.Attacker, new SummonUnit(), ref summonInfo, new GameSkill { SkillID = 31001, SkillLevel = 1 });
            // The summon is built from the written info and joined to the battle, so the later hit
            // can use it as the attacker.
            ZaldaraVirtual summon = battle.Join(new InstanceUnit(summonInfo), 1);

            BattleExtraParams param = battle.Hit(5100110, 1, 0, summon);

            Assert.Equal(900, param.MagicAtk);
            Assert.Equal(400, param.PhyAtk);
            // The hit reads the owner's mag 900 and atk 400 through the summon. It also reads god
            // skill level 3, which yields a coefficient of 3.6.
            Assert.Equal(3.6, param.DamageCoefficient, 4);
        }

        [Fact]
        public void HitClearsTheTargetsCooldownOf22030()
        {
            Battle battle = new Battle();
            battle.Target.mUnit.StartSkillCD(22030, 5000);
            battle.Target.mUnit.StartSkillCD(32001, 5000);

            battle.Hit(900202, 1);

            // Only the 22030 cooldown is cleared. The 32001 cooldown on the same target must
            // survive.
            Assert.Equal(new[] { 32001 }, battle.Target.mUnit.SkillCD.Keys);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TargetWith61046MakesTheAttackerLaunch350801(bool marked)
        {
            Battle battle = new Battle();
            if (marked)
            {
                battle.Target.mUnit.addBuff(61046, battle.Attacker.mUnit);
            }

            battle.Hit(350803, 1);

            // The attacker's launched skills must be exactly 350801 when the target carries 61046,
            // and empty otherwise.
            Assert.Equal(marked ? new[] { 350801 } : new int[0], battle.Attacker.mUnit.LaunchedSkills);
        }
    }
}
