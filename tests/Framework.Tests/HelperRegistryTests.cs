/*
 * Checks how the static Helper reads settings stored under FrameworkKey.Path in HKLM. Each block
 * opens with a new FrameworkKey, which deletes the key and clears the cached static fields. The
 * block closes with its Dispose, which deletes the key again. Values are stored as strings. The
 * tests cover the registry value and the fallback when it is absent or unusable. They also cover
 * two lookups outside that key: the HTTP open command for the default browser, and the PUBLIC
 * environment variable.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Framework.Library;
using Microsoft.Win32;
using Xunit;

namespace Framework.Tests
{
    public class HelperRegistryTests
    {
        [Fact]
        public void BaseFolderComesFromTheRegistryElseTheProgramFolder()
        {
            // Set returns the same FrameworkKey, so it can be chained onto the constructor and is
            // still disposed by the using.
            using (new FrameworkKey().Set("BaseFolder", "/opt/framework"))
            {
                Assert.Equal("/opt/framework", Helper.BaseFolder);
            }
            // A fresh FrameworkKey deletes the key and clears the cached base folder, so the
            // fallback to Application.StartupPath is computed again.
            using (new FrameworkKey())
            {
                Assert.Equal(Application.StartupPath, Helper.BaseFolder);
            }
        }

        [Fact]
        public void NotificationLocIsTheRegistryValueElseAnExistingFolderElseEmpty()
        {
            using (new FrameworkKey().Set("NotificationLoc", "/opt/notify"))
            {
                Assert.Equal("/opt/notify", Helper.NotificationLoc);
            }

            // A unique folder name under the temp path that does not exist yet, so the first check
            // below finds no NotificationCenter folder.
            string baseFolder = Path.Combine(Path.GetTempPath(), "fw-base-" + Guid.NewGuid().ToString("N"));
            using (new FrameworkKey().Set("BaseFolder", baseFolder))
            {
                // BaseFolder is set but its NotificationCenter folder is missing, so the result is
                // the empty string.
                Assert.Equal("", Helper.NotificationLoc);
            }
            using (new FrameworkKey().Set("BaseFolder", baseFolder))
            {
                // The path is built with a backslash, the same form the assertion expects.
                Directory.CreateDirectory(baseFolder + @"\" + "NotificationCenter");
                try
                {
                    Assert.Equal(baseFolder + @"\NotificationCenter", Helper.NotificationLoc);
                }
                finally
                {
                    // Deleted in finally, so a failed assertion still removes the folder.
                    Directory.Delete(baseFolder + @"\" + "NotificationCenter");
                }
            }
        }

        [Fact]
        public void NotificationCanStartTimeIsReadAsANumberElseZero()
        {
            using (new FrameworkKey().Set("NotificationCanStartTime", "45"))
            {
                // The string "45" is read as the number 45. A non-numeric string below gives 0
                // instead of an exception.
                Assert.Equal(45, Helper.NotificationCanStartTime);
            }
            using (new FrameworkKey().Set("NotificationCanStartTime", "soon"))
            {
                Assert.Equal(0, Helper.NotificationCanStartTime);
            }
        }

        [Fact]
        public void OppositionAndComputerTypeFlags()
        {
            // Set calls chain, so both values are written to the same key before Helper reads
            // them.
            using (new FrameworkKey().Set("Opposition", "1").Set("MachineType", "1"))
            {
                Assert.False(Helper.CheckOpposition());
                Assert.Equal(Framework.Library.Enum.ComputerType.MachineType_DT, Helper.CheckComputerType());
            }
            // "0" for both values, and a missing key in the next block, give the same results:
            // CheckOpposition true and MachineType_NB.
            using (new FrameworkKey().Set("Opposition", "0").Set("MachineType", "0"))
            {
                Assert.True(Helper.CheckOpposition());
                Assert.Equal(Framework.Library.Enum.ComputerType.MachineType_NB, Helper.CheckComputerType());
            }
            using (new FrameworkKey())
            {
                Assert.True(Helper.CheckOpposition());
                Assert.Equal(Framework.Library.Enum.ComputerType.MachineType_NB, Helper.CheckComputerType());
            }
        }

        [Fact]
        public void DefaultBrowserIsTheQuotedExeOfTheOpenCommandElseInternetExplorer()
        {
            // The default value of this key holds the open command. Only the quoted executable at
            // its start is expected back, with its quotes.
            const string command = @"Software\Classes\HTTP\shell\open\command";
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(command))
                {
                    key.SetValue("", "\"C:\\Browsers\\web.exe\" -osint -url \"%1\"");
                }
                Assert.Equal("\"C:\\Browsers\\web.exe\"", Helper.GetDefaultBrowser());
            }
            finally
            {
                // The whole HTTP subtree is deleted with throwOnMissingSubKey false, so no command
                // is left and the next call falls back to a path ending in iexplore.exe.
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\Classes\HTTP", false);
            }
            Assert.EndsWith(@"\Internet Explorer\iexplore.exe", Helper.GetDefaultBrowser());
        }

        [Fact]
        public void SystemPublicFolderIsThePublicVariable()
        {
            // The old value is restored in finally. If it was null, restoring it removes the
            // variable.
            string old = Environment.GetEnvironmentVariable("PUBLIC");
            Environment.SetEnvironmentVariable("PUBLIC", "/srv/public");
            try
            {
                Assert.Equal("/srv/public", Helper.SystemPublicFolder());
            }
            finally
            {
                Environment.SetEnvironmentVariable("PUBLIC", old);
            }
        }

        [Fact]
        public void AlririoFlagDecidesTheMachine()
        {
            // The flag value "1" reads as true and "0" as false.
            using (new FrameworkKey().Set("Alririo", "1"))
            {
                Assert.True(Helper.IsAlririoMachine());
            }
            using (new FrameworkKey().Set("Alririo", "0"))
            {
                Assert.False(Helper.IsAlririoMachine());
            }
        }
    }
}
