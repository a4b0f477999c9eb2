using System;

namespace Framework.Library
{
    /// <summary>
    /// Windows API constants and WMI class names used by Helper and DeviceClass.
    /// </summary>
    public static class Constant
    {
        public const string wmiCSQuery = "Win32_ComputerSystem";
        public const string wmiCSPQuery = "Win32_ComputerSystemProduct";

        public static class Advapi32
        {
            public const int SECURITY_BUILTIN_DOMAIN_RID = 0x20;
            public const int DOMAIN_ALIAS_RID_ADMINS = 0x220;
        }

        public static class User32
        {
            public const int SW_RESTORE = 9;
            public const uint SWP_NOSIZE = 0x0001;
            public const uint SWP_NOZORDER = 0x0004;
            public const uint SWP_NOACTIVATE = 0x0010;
            public const uint SWP_FRAMECHANGED = 0x0020;
        }

        public static class SetupAPI
        {
            public static readonly Guid BatteryGUID = new Guid("72631E54-78A4-11D0-BCF7-00AA00B7B32A");
            public const int DIGCF_PRESENT = 0x2;
            public const uint SPDRP_DEVICEDESC = 0x0;
            public const uint SPDRP_FRIENDLYNAME = 0xC;
            public const uint DN_NO_SHOW_IN_DM = 0x40000000;
            public const uint MAXIMUM_ALLOWED = 0x02000000;
            public const int DIOCR_INSTALLER = 0x1;
            public const int INVALID_HANDLE_VALUE = -1;
            public const uint ERROR_SUCCESS = 0;
            public const uint MAX_DEV_LEN = 1000;
        }
    }
}
