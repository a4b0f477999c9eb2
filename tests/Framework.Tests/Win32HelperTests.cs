/*
 * Checks Helper's and DeviceClass's system queries and window moves, with Windows calls answered
 * from the host. Power supplies come from the directory named by WIN32_STANDIN_POWER_SUPPLY, the
 * kernel version from /proc, and windows are real forms shown with Ui.Show. Helper's batteryNumber
 * is reset with FrameworkKey.Reset around each change of supplies, so the next IsNB read reflects
 * that setup. The finally block restores the variable and deletes the temporary trees.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Framework.Library;
using Xunit;

namespace Framework.Tests
{
    /// <summary>
    /// Helper's Windows API jobs, served here by the Win32 stand-in (stubs/win32).
    /// </summary>
    public class Win32HelperTests
    {
        [Fact]
        public void RootIsAdmin()
        {
            Assert.True(Helper.IsAdmin);
        }

        [Fact]
        public void BatteryClassListsBatteriesAndAdaptersAndMakesANotebook()
        {
            string laptop = Path.Combine(Path.GetTempPath(), "power-" + Guid.NewGuid().ToString("N"));
            WriteSupply(laptop, "BAT0", "Battery", "Cell One");
            WriteSupply(laptop, "ADP1", "Mains", null);
            WriteSupply(laptop, "usb", "USB", null);
            string desktop = Path.Combine(Path.GetTempPath(), "power-" + Guid.NewGuid().ToString("N"));
            WriteSupply(desktop, "AC", "Mains", null);
            try
            {
                Environment.SetEnvironmentVariable("WIN32_STANDIN_POWER_SUPPLY", laptop);
                DeviceClass batteries = new DeviceClass(Constant.SetupAPI.BatteryGUID);
                Assert.Equal("Battery", batteries.ClassName);
                // Devices take their model_name when it exists, else their directory name. So BAT0
                // shows as "Cell One", ADP1 as itself, and the USB supply is left out. Names are
                // sorted because directory order is not fixed.
                Assert.Equal(new[] { "ADP1", "Cell One" }, batteries.Devices.Select(d => d.Name).OrderBy(n => n));
                FrameworkKey.Reset(typeof(Helper), "batteryNumber", -1);
                // The laptop set has a Battery entry, while the desktop set below holds only
                // Mains.
                Assert.True(Helper.IsNB);

                Environment.SetEnvironmentVariable("WIN32_STANDIN_POWER_SUPPLY", desktop);
                FrameworkKey.Reset(typeof(Helper), "batteryNumber", -1);
                Assert.False(Helper.IsNB);

                // A random GUID matches no class, giving the name Unknown and no devices.
                DeviceClass unknown = new DeviceClass(Guid.NewGuid());
                Assert.Equal("Unknown", unknown.ClassName);
                Assert.Empty(unknown.Devices);
            }
            finally
            {
                // Runs even when an assert fails, so later tests see no leftover variable, cache
                // or directories.
                Environment.SetEnvironmentVariable("WIN32_STANDIN_POWER_SUPPLY", null);
                FrameworkKey.Reset(typeof(Helper), "batteryNumber", -1);
                Directory.Delete(laptop, true);
                Directory.Delete(desktop, true);
            }
        }

        /// <summary>
        /// Lays a supply out as the kernel's power_supply class does: one directory per supply,
        /// with a type file and an optional model_name, each a single line ending in a newline.
        /// </summary>
        private static void WriteSupply(string dir, string name, string type, string model)
        {
            Directory.CreateDirectory(Path.Combine(dir, name));
            File.WriteAllText(Path.Combine(dir, name, "type"), type + "\n");
            if (model != null)
            {
                File.WriteAllText(Path.Combine(dir, name, "model_name"), model + "\n");
            }
        }

        [Fact]
        public void ASecondInstanceFindsTheFirstInstancesWindow()
        {
            // A fresh GUID keeps the caption and mutex name unique to this run.
            string caption = "Instance " + Guid.NewGuid().ToString("N");
            string mutexName = "mutex-" + caption;
            using (Form form = Ui.Show())
            {
                form.Text = caption;
                Ui.Pump();
                // The first call, on the test's thread, is expected to find no other instance.
                Assert.Equal(IntPtr.Zero, Helper.IsRunning(caption, mutexName, null));

                IntPtr found = IntPtr.Zero;
                bool single = true;
                // The second check runs on another thread. It is expected to find the form by its
                // caption and to report that this is not the single instance.
                Thread second = new Thread(() =>
                {
                    found = Helper.IsRunning(caption, mutexName, null);
                    single = Helper.SingleInstance(caption, mutexName, null);
                });
                second.Start();
                second.Join();
                Assert.Equal(form.Handle, found);
                Assert.False(single);
            }
        }

        [Fact]
        public void OsSupportIsDecidedByTheKernelVersion()
        {
            string[] release = File.ReadAllText("/proc/sys/kernel/osrelease").Split('.', '-');
            // For example, "6.0.12-x" splits into "6", "0", "12", "x" and counts as supported;
            // "6.1.0" does not.
            bool expected = release[0] == "6" && release[1] == "0";
            Assert.Equal(expected, Helper.IsOSSupported());
        }

        [Fact]
        public void SlidingLeavesTheWindowAtItsTarget()
        {
            using (Form form = Ui.Show())
            {
                // A borderless pop-up, as the sliding menus and notifications are.
                form.FormBorderStyle = FormBorderStyle.None;
                form.Bounds = new Rectangle(0, 0, 200, 100);
                Ui.Pump();
                // Slide with true is expected to leave the window's top-left at (40,300).
                Helper.Slide(form.Handle, true, 40, 300);
                Ui.Pump();
                Assert.Equal(new Point(40, 300), form.Location);

                // RECT holds edges, not a size: right 400 and bottom 250 give a 300 by 200 window
                // at (100,50).
                Struct.RECT target = new Struct.RECT { left = 100, top = 50, right = 400, bottom = 250 };
                Helper.SlideWindow(form.Handle, ref target, true);
                Ui.Pump();
                Assert.Equal(new Rectangle(100, 50, 300, 200), form.Bounds);
            }
        }
    }
}
