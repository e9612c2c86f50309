using SyteVio.DllInit;
using Xunit;

namespace SyteVio.Tests
{
    public class CustomSkillInitTests
    {
        [Theory]
        [InlineData(3000, 1000, 5000, 6000)]   // attacker ahead: 1.2 x 5000
        [InlineData(0, 9500, 5000, 500)]       // 1 - 0.95 is below the 0.1 floor
        [InlineData(1000, 1000, 0, 1)]         // a base time of 0 still lasts 1 ms
        public void SpeedAndStunTimesScaleWithTheStatGap(int attacker, int hitter, int time, int expected)
        {
            Assert.Equal(expected, CustomSkillInit.Speedupdate(attacker, hitter, time));
            Assert.Equal(expected, CustomSkillInit.Dizzyupdate(attacker, hitter, time));
        }
    }
}
