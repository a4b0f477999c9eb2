using System;
using System.Reflection;
using Microsoft.Win32;

namespace Framework.Tests
{
    /// <summary>
    /// Owns HKLM\Software\Alririo\Empowering Technology 3.0\Framework (Mono's emulated registry) for one
    /// test: the key starts absent and is deleted again on Dispose. Also clears the static caches the
    /// tested properties keep.
    /// </summary>
    internal sealed class FrameworkKey : IDisposable
    {
        public const string Path = @"Software\Alririo\Empowering Technology 3.0\Framework";

        public FrameworkKey()
        {
            Delete();
            Reset(typeof(Framework.Library.Helper), "baseFolder", "");
            Reset(typeof(Framework.Library.Helper), "notificationLoc", "");
            Reset(typeof(Framework.Library.Helper), "notificationCanStartTime", 0);
            Framework.Library.Helper.AppearanceChangeValue = 0;
        }

        public FrameworkKey Set(string name, object value)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(Path))
            {
                key.SetValue(name, value);
            }
            return this;
        }

        public static void Reset(Type type, string field, object value)
        {
            type.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
        }

        private static void Delete()
        {
            Registry.LocalMachine.DeleteSubKeyTree(Path, false);
        }

        public void Dispose()
        {
            Delete();
        }
    }
}
