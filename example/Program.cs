/*
 * Runs one skill or buff event of the plug-in from the command line and prints what it did.
 * LoadPlugin finds the skills and the buff handler by reflection. Main then checks the requested
 * ID against them. It puts an attacker (a player locking the target) and a target into one zone
 * and applies key=value options to their HP, MP, buffs, fields and stats. It runs the skill's init
 * and hit (and its summon, when overridden) or the buff handler's hit or end. Finally it prints
 * the returned values and each unit's resulting state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using CommonAI.Zone;
using CommonAI.Zone.Formula;
using CommonAI.Zone.Helper;
using CommonAI.Zone.Instance;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.Units;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;

namespace SyteVio.Example
{
    /// <summary>
    /// Does the host's part: loads the plug-in as the game server does, runs one skill or buff event on
    /// units of the stand-in framework (stubs/) and prints what the plug-in computed and changed.
    /// </summary>
    public static class Program
    {
        // The buff IDs that BuffManager handles when a buff hits and when it ends.
        static readonly int[] HitBuffs = { 30093, 30096, 30099, 62137, 63006, 31606, 31610, 62167 };
        /// <summary>
        /// Main refuses a buff ID that is not in the list for the chosen event, before any unit is
        /// built, so 62110 is accepted only with end.
        /// </summary>
        static readonly int[] EndBuffs = { 62110, 62126, 62138, 91001, 91002, 31405, 10049 };

        /// <summary>
        /// Loads the plug-in: every non-abstract UnitSkill keyed by its SkillID, and its UnitBuff as the buff handler.
        /// </summary>
        public static Dictionary<int, UnitSkill> LoadPlugin(out UnitBuff buffHandler)
        {
            // Activator.CreateInstance needs a public parameterless constructor on every matching
            // type. Single throws unless exactly one UnitBuff type exists, and ToDictionary throws
            // when two skills share a SkillID.
            Type[] types = Assembly.Load("SyteVio").GetTypes().Where(t => !t.IsAbstract).ToArray();
            buffHandler = types.Where(t => typeof(UnitBuff).IsAssignableFrom(t)).Select(t => (UnitBuff)Activator.CreateInstance(t)).Single();
            return types.Where(t => typeof(UnitSkill).IsAssignableFrom(t)).Select(t => (UnitSkill)Activator.CreateInstance(t)).ToDictionary(s => s.SkillID);
        }

        /// <summary>
        /// Returns 1 on bad usage or an unknown skill, buff or stat, and 0 after printing; a
        /// malformed number throws instead.
        /// </summary>
        public static int Main(string[] args)
        {
            // The third word is the skill level in skill mode and the event in buff mode.
            if (args.Length < 3 || (args[0] != "skill" && args[0] != "buff"))
            {
                Console.WriteLine("usage: skill <id> <level> [options] | buff <id> hit|end [options]");
                return 1;
            }
            int id = int.Parse(args[1]);
            UnitBuff buffHandler;
            Dictionary<int, UnitSkill> skills = LoadPlugin(out buffHandler);
            UnitSkill skill = null;
            // In buff mode skill stays null, which later picks the buff branch.
            if (args[0] == "skill" && !skills.TryGetValue(id, out skill))
            {
                Console.WriteLine("unknown skill " + id);
                return 1;
            }
            // Any third word other than end is taken as a hit, so it is checked against HitBuffs.
            if (args[0] == "buff" && !(args[2] == "end" ? EndBuffs : HitBuffs).Contains(id))
            {
                Console.WriteLine("unknown buff " + id + " for " + args[2]);
                return 1;
            }

            InstanceZone zone = new InstanceZone();
            // Forces 1 and 2 put the two units on opposite sides.
            ZaldaraInstancePlayer attackerUnit = new ZaldaraInstancePlayer(new UnitInfo { Properties = new ZaldaraUnitProperties() }) { Force = 1 };
            InstanceUnit targetUnit = new InstanceUnit(new UnitInfo { Properties = new ZaldaraUnitProperties() }) { Force = 2 };
            // AddObject gives the units IDs 1 and 2 and sets their Parent, whose Templates the
            // buff option needs when it adds a buff by ID.
            zone.AddObject(attackerUnit);
            zone.AddObject(targetUnit);
            attackerUnit.setLockTarget(targetUnit);
            ZaldaraVirtual attacker = new ZaldaraVirtual(attackerUnit), target = new ZaldaraVirtual(targetUnit);
            AttackSource source = new AttackSource { Attack = new AttackInfo { Properties = new ZaldaraAttackProperties() } };

            // Split with a limit of 2 keeps any later '=' in the value, and an argument with no
            // '=' has no kv[1] and throws. A "target." prefix (7 characters) sends the option to
            // the target, so target.hp=500 becomes target, hp, 500.
            var options = args.Skip(3).Select(a => a.Split('=', 2)).Select(kv => kv[0].StartsWith("target.")
                ? new { Unit = target, Key = kv[0].Substring(7), Value = kv[1] } : new { Unit = attacker, Key = kv[0], Value = kv[1] }).ToList();
            // The last matching option wins, so hp=100 hp=200 gives 200, and with no match the
            // given default is returned.
            Func<ZaldaraVirtual, string, int, int> get = (unit, key, value) =>
                options.Where(o => o.Unit == unit && o.Key == key).Select(o => int.Parse(o.Value)).DefaultIfEmpty(value).Last();
            foreach (ZaldaraVirtual unit in new[] { attacker, target })
            {
                unit.mUnit.MaxHP = get(unit, "maxhp", 10000);
                // MaxHP is set first, so maxhp=500 alone gives 500/500. The value is not clamped,
                // so hp=20000 stays above a max of 10000.
                unit.mUnit.CurrentHP = get(unit, "hp", unit.mUnit.MaxHP);
                unit.mUnit.MaxMP = get(unit, "maxmp", 1000);
                unit.mUnit.CurrentMP = get(unit, "mp", unit.mUnit.MaxMP);
            }
            // Options take effect in command-line order, after HP and MP are in place.
            foreach (var o in options)
            {
                InstanceUnit unit = o.Unit.mUnit;
                switch (o.Key)
                {
                    // Already applied by the loop above.
                    case "hp": case "maxhp": case "mp": case "maxmp": break;
                    // The unit is its own sender; a repeated ID replaces the earlier buff, because
                    // addBuff removes that ID first.
                    case "buff": unit.addBuff(int.Parse(o.Value), unit); break;
                    // Enum.Parse takes a name or a number, case-sensitive, and throws on anything
                    // else.
                    case "type": unit.Info.UType = Enum.Parse<UnitInfo.UnitType>(o.Value); break;
                    case "template": unit.Info.TemplateID = int.Parse(o.Value); break;
                    case "force": unit.Force = int.Parse(o.Value); break;
                    case "x": unit.X = float.Parse(o.Value); break;
                    case "y": unit.Y = float.Parse(o.Value); break;
                    // The spell belongs to the attack source, so a target. prefix makes no
                    // difference here.
                    case "spell": source.FromSpell = new SpellTemplate { TemplateID = int.Parse(o.Value) }; break;
                    default:
                        // Any enum name counts, aliases included, so MaxHP and HpMax set the same
                        // stat. A number does not count here. Options before the unknown one have
                        // already been applied when this returns.
                        if (!Enum.IsDefined(typeof(ExtraPropList.ExtraPropType), o.Key))
                        {
                            Console.WriteLine("unknown stat " + o.Key);
                            return 1;
                        }
                        // getPropList creates the entry on first use.
                        o.Unit.mProp.ServerData.Prop.getPropList(Enum.Parse<ExtraPropList.ExtraPropType>(o.Key)).BasicValue = int.Parse(o.Value);
                        break;
                }
            }

            // Units other than the two built here are shown by zone ID.
            Func<InstanceUnit, string> name = u => u == null ? "none" : u == attackerUnit ? "attacker" : u == targetUnit ? "target" : "#" + u.ID;
            if (skill != null)
            {
                GameSkill gs = new GameSkill { SkillID = id, SkillLevel = int.Parse(args[2]) };
                ZaldaraSkillProperties skillProperties = new ZaldaraSkillProperties();
                SkillTemplate template = new SkillTemplate { Properties = skillProperties };
                // OnInit runs before the hit so that the template values printed below are the
                // ones it set. Because template is passed by ref, the skill may replace it, which
                // is why template is read again afterwards.
                skill.DoInit(gs, attacker, ref template);
                // Any field the hit does not set prints as 0.
                BattleExtraParams param = new BattleExtraParams();
                int result = skill.DoHitProcess(attacker, target, source, gs, ref param);
                Console.WriteLine("hit returned " + result + ": MagicAtk " + param.MagicAtk + ", PhyAtk " + param.PhyAtk + ", DamageCoefficient " + param.DamageCoefficient
                    + ", ElementDamage " + param.ElementDamage + ", ElementDamagePer " + param.ElementDamagePer + ", KillRecoverHP " + param.KillRecoverHP);
                Console.WriteLine("attack element type: " + ((ZaldaraAttackProperties)source.Attack.Properties).AttackSkillAttributes.elementType);
                Console.WriteLine("template: SkillOverAngerRecover " + skillProperties.SkillOverAngerRecover + ", CoolDownMS " + template.CoolDownMS + ", CostMP " + template.CostMP);
                // With NonPublic the lookup also finds the inherited protected hook, whose
                // DeclaringType stays UnitSkill unless the skill overrides it, so only overriding
                // skills summon.
                if (skill.GetType().GetMethod("OnSummonUnit", BindingFlags.Instance | BindingFlags.NonPublic).DeclaringType != typeof(UnitSkill))
                {
                    UnitInfo summonInfo = new UnitInfo { Properties = new ZaldaraUnitProperties() };
                    // summonInfo is passed by ref and may be replaced, so its properties are read
                    // from it after the call.
                    bool summoned = skill.DoSummonUnit(attacker, new SummonUnit(), ref summonInfo, gs);
                    // A stat is shown under the first name the enum gives its value.
                    FieldInfo[] statNames = typeof(ExtraPropList.ExtraPropType).GetFields(BindingFlags.Public | BindingFlags.Static);
                    Console.WriteLine("summon returned " + summoned + ": " + string.Join(", ", ((ZaldaraUnitProperties)summonInfo.Properties).ServerData.Prop
                        .Select(p => statNames.First(f => f.GetValue(null).Equals(p.Key)).Name + " " + p.Value.BasicValue)));
                }
            }
            else if (args[2] == "end")
            {
                // The end hook gets a state whose template is the zone's own (created blank on
                // first ask), with the attacker as sender. Its result is not printed because it
                // returns nothing.
                buffHandler.OnBuffEnd(target, new InstanceUnit.BuffState(zone.Templates.GetBuff(id), attackerUnit));
            }
            else
            {
                source.FromBuff = zone.Templates.GetBuff(id);
                // The target is passed first as the unit hit.
                Console.WriteLine("buff hit returned " + buffHandler.OnHit(target, attacker, source));
            }

            Func<BuffTemplate, string> buff = b =>
            {
                ZaldaraBuffProperties p = b.Properties as ZaldaraBuffProperties;
                return b.ID + " (LifeTimeMS " + b.LifeTimeMS + ", BuffPer " + p.BuffAttributes.BuffPer + ", BuffAbs " + p.BuffAttributes.BuffAbs + ", ShieldHP " + p.BuffAttributes.ShieldHP + ")";
            };
            // Prints both units after the event, with nothing reset in between.
            foreach (ZaldaraVirtual v in new[] { attacker, target })
            {
                InstanceUnit u = v.mUnit;
                List<HateSystem.HateInfo> hate = new List<HateSystem.HateInfo>();
                // GetHateList appends to the list it is given, so a fresh list is needed per unit.
                v.GetHateSystem().GetHateList(hate);
                Console.WriteLine(name(u) + ": HP " + u.CurrentHP + "/" + u.MaxHP + ", MP " + u.CurrentMP + "/" + u.MaxMP
                    + (u.IsActive ? ", alive" : ", killed by " + name(u.Killer)));
                Console.WriteLine("  buffs: " + string.Join(", ", u.Buffs.Select(s => buff(s.Data))));
                // These are the templates the plug-in registered on the unit through
                // RegistSendBuff.
                Console.WriteLine("  buffs sent with the attack: " + string.Join(", ", v.SentBuffs.Select(buff)));
                Console.WriteLine("  skill cooldowns: " + string.Join(", ", u.SkillCD.Select(cd => cd.Key + " " + cd.Value + " ms")));
                Console.WriteLine("  launched skills: " + string.Join(", ", u.LaunchedSkills));
                Console.WriteLine("  hate: " + string.Join(", ", hate.Select(h => name(h.Unit) + " " + h.HateValue)));
                // Only the player type holds a lock target.
                if (u is ZaldaraInstancePlayer)
                {
                    Console.WriteLine("  lock target: " + name(((ZaldaraInstancePlayer)u).getLockTarget()));
                }
            }
            return 0;
        }
    }
}
