/*
 * Provides the shared appearance settings for the UI controls: a state enumeration used to pick
 * per-state artwork, an icon index enumeration, a lazily resolved skin style, and fixed colours.
 * SkinStyle reads a registry value once and caches the result in a static field, so every later
 * read returns the same skin. It falls back to a Helper query when the registry gives no answer.
 * Native registry imports and an edge enumeration are also declared here.
 */
namespace Framework.UIComponent
{
    using System;
    using System.Runtime.InteropServices;
    using System.Drawing;
    using Microsoft.Win32;
    using Framework.Library;

    public class Common
    {
        /// <summary>
        /// Holds the same subkey path that the SkinStyle getter opens as a literal string.
        /// </summary>
        static readonly private string ETFREG = @"Software\Alririo\Empowering Technology 3.0\Framework";

        public enum ControlStateEnum
        {
            NORMAL = 0,
            HOVER,
            PRESSED,
            DISABLED,

            /// <summary>
            /// COUNT comes after the last real state, so its value, 4, equals the number of states
            /// above it.
            /// </summary>
            COUNT
        };

        /// <summary>
        /// Index of each state's icon in Button.ButtonIcon.
        /// </summary>
        public enum IconStateEnum
        {
            NORMAL = 0,
            HOVER,
            PRESSED,
            DISABLE
        };

        /// <summary>
        /// Caches the resolved skin. None means it has not been resolved yet, and the getter
        /// replaces it with Consumer or Commercial.
        /// </summary>
        static private SkinEnum model = SkinEnum.None;

        /// <summary>
        /// Resolves the skin on first read and caches it. Later reads skip both the registry and
        /// Helper, so a change to either source is not seen until the process restarts.
        /// </summary>
        static public SkinEnum SkinStyle
        {
            get
            {
                if (model == SkinEnum.None)
                {
                    // The key is closed once it has been read.
                    using (RegistryKey rgkCustomize = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"Software\Alririo\Empowering Technology 3.0\Framework", false))
                    if (rgkCustomize != null)
                    {
                        if (rgkCustomize.GetValue("AppearanceChange") != null)
                        {
                            // Only the exact string "1" selects Consumer. Any other stored value,
                            // such as "0" or "2", selects Commercial.
                            if (rgkCustomize.GetValue("AppearanceChange").ToString().Equals("1"))
                            {
                                model = SkinEnum.Consumer;
                            }
                            else
                            {
                                model = SkinEnum.Commercial;
                            }
                            return model;
                        }
                    }
                    // Runs when the key or the AppearanceChange value is missing. A Helper value
                    // of 0 gives Commercial, and any other value gives Consumer.
                    Helper.CheckMachineType();
                    if (Helper.AppearanceChangeValue == 0)
                    {
                        model = SkinEnum.Commercial;
                    }
                    else
                    {
                        model = SkinEnum.Consumer;
                    }
                }

                return model;
            }

        }

        /// <summary>
        /// These colours are public static fields rather than constants, so any caller can change
        /// them for every control in the process.
        /// </summary>
        public static Color commonBackColor = Color.FromArgb(246, 246, 246);

        public static Color commercialEnabledTextColor = Color.FromArgb(2, 41, 68);
        public static Color consumerEnabledTextColor = Color.Black;
        public static Color commonDisabledTextColor = Color.FromArgb(155, 155, 155);

        public enum SkinEnum
        {
            None = 0,
            Consumer = 1,
            Commercial = 2
        };

        public static Color listViewItemColor1 = Color.FromArgb(237, 237, 237);
        public static Color listViewItemColor2 = Color.White;

        #region extern functions

        /// <summary>
        /// The predefined handle value is larger than int.MaxValue, so the unchecked cast lets it
        /// wrap into a negative int before it is stored as an IntPtr.
        /// </summary>
        static readonly private IntPtr HKEY_LOCAL_MACHINE = new IntPtr(unchecked((int)0x80000002));
        public const int KEY_READ = 0x20019;
        /// <summary>
        /// Win32 flag that is ORed into the access mask with KEY_READ to open the 64-bit registry
        /// view.
        /// </summary>
        public const int KEY_WOW64_64KEY = 0x0100;        

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern int RegOpenKeyEx(IntPtr hkey, string subkey, uint options, int sam, out IntPtr phkResult);
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern int RegCloseKey(IntPtr hKey);
        /// <summary>
        /// Binds to the Unicode entry point. Because lpData is declared as an out int, this
        /// signature can only receive up to four bytes of value data.
        /// </summary>
        [DllImport("advapi32.dll", EntryPoint = "RegQueryValueExW", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern int RegQueryValueEx(IntPtr hkey, string lpValueName, int lpReserved, out uint lpType, out int lpData, ref uint lpcbData);

        /// <summary>
        /// Win32 app-bar edge codes for left, top, right, bottom and floating.
        /// </summary>
        public enum ABEdge : uint
        {
            ABE_LEFT = 0,
            ABE_TOP = 1,
            ABE_RIGHT = 2,
            ABE_BOTTOM = 3,
            ABE_FLOAT = 4
        };
        #endregion
    }
}
