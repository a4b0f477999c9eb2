/*
 * Checks that Logger writes INFO lines to logs/framework.log under the application base directory
 * and leaves DEBUG lines out. Also checks that Helper.CheckMachineType sets AppearanceChangeValue
 * from the registry.
 */
using System;
using System.IO;
using Framework.Library;
using Xunit;

namespace Framework.Tests
{
    public class LoggerAndMachineTests
    {
        [Fact]
        public void LoggerWritesThroughTheConfiguredFileAppender()
        {
            // Random suffixes make each message unique, so lines left over from earlier runs
            // cannot satisfy the assertions.
            string info = "info-" + Guid.NewGuid().ToString("N");
            string debug = "debug-" + Guid.NewGuid().ToString("N");
            Logger logger = new Logger("Framework.Tests");
            logger.DoLogging(Logger.DebugLevel.LOGINFORMATION, info);
            logger.DoLogging(Logger.DebugLevel.LOGDEBUG, debug);

            // The log is read straight after writing. The debug message has to be absent, so the
            // configured level lets INFO through but not DEBUG.
            string log = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", "framework.log"));
            Assert.Contains("INFO  Framework.Tests - " + info, log);
            Assert.DoesNotContain(debug, log);
        }

        [Fact]
        public void CheckMachineTypeTakesAppearanceChange()
        {
            using (new FrameworkKey().Set("AppearanceChange", "1"))
            {
                Helper.CheckMachineType();
                Assert.Equal(1, Helper.AppearanceChangeValue);
            }
            // "2" is not taken, so the value stays at the 0 that the FrameworkKey constructor set.
            using (new FrameworkKey().Set("AppearanceChange", "2"))
            {
                Helper.CheckMachineType();
                Assert.Equal(0, Helper.AppearanceChangeValue);
            }
        }
    }
}
