/*
 * Loads the plugin set through the example program. It then checks that the buff handler's class
 * is BuffManager, that exactly 408 skills load, and that each skill sits under the ID in its class
 * name and survives DoInit.
 */
using System.Collections.Generic;

using CommonAI.Zone;
using CommonAI.Zone.Instance;
using SyteVio.Example;
using ZaldaraCommon.Plugins;
using ZaldaraCommon.Plugins.ZaldaraSkillTemplate.Skills;
using Xunit;

namespace SyteVio.Tests
{
    public class PluginLoaderTests
    {
        [Fact]
        public void LoadsEverySkillUnderItsOwnIdAndEachInitRunsOnAUnit()
        {
            UnitBuff buffHandler;
            Dictionary<int, UnitSkill> skills = Program.LoadPlugin(out buffHandler);

            Assert.Equal("BuffManager", buffHandler.GetType().Name);
            Assert.Equal(408, skills.Count);
            foreach (KeyValuePair<int, UnitSkill> skill in skills)
            {
                string name = skill.Value.GetType().Name;
                // Only key 999999 may hold TestSkillTemplate. The message names the class and key
                // of any mismatch.
                Assert.True(name == "Skill_" + skill.Key || (name == "TestSkillTemplate" && skill.Key == 999999), name + " under " + skill.Key);
                // A new unit and template for each skill keep one skill's DoInit writes from
                // reaching the next skill.
                ZaldaraVirtual unit = new ZaldaraVirtual(new InstanceUnit(new UnitInfo { Properties = new ZaldaraUnitProperties() }));
                SkillTemplate template = new SkillTemplate { Properties = new ZaldaraSkillProperties() };
                skill.Value.DoInit(new GameSkill { SkillID = skill.Key, SkillLevel = 1 }, unit, ref template);
            }
        }
    }
}
