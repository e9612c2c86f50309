/*
 * Runs the example program's Main on one command line split at spaces, with Console.Out swapped
 * for a buffer, then checks the exit code and the printed text.
 */
using System;
using System.IO;

using SyteVio.Example;
using Xunit;

namespace SyteVio.Tests
{
    public class ExampleTests
    {
        [Theory]
        [InlineData("skill 23070 10 MagicATK=1000", 0, "hit returned 0: MagicAtk 1000, PhyAtk 0, DamageCoefficient 1.712")]
        [InlineData("skill 1234 1", 1, "unknown skill 1234")]
        public void CommandLineRunsOneEvent(string args, int exitCode, string printed)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(exitCode, Program.Main(args.Split(' ')));
            }
            finally
            {
                // This is restored in finally so that a failed exit-code assert cannot leave the
                // process-wide console writing into the buffer.
                Console.SetOut(console);
            }
            Assert.Contains(printed, output.ToString());
        }
    }
}
