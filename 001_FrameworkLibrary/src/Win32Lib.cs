using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Framework.Library
{
    /// <summary>
    /// P/Invoke declarations of the Windows API calls that Helper and DeviceClass make.
    /// </summary>
    public static class Win32Lib
    {
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool GetTokenInformation(IntPtr TokenHandle, Enum.TOKEN_INFORMATION_CLASS TokenInformationClass,
                                                      IntPtr TokenInformation, uint TokenInformationLength, out uint ReturnLength);

        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool AllocateAndInitializeSid(ref Struct.SID_IDENTIFIER_AUTHORITY pIdentifierAuthority, byte nSubAuthorityCount,
                                                           int dwSubAuthority0, int dwSubAuthority1, int dwSubAuthority2, int dwSubAuthority3,
                                                           int dwSubAuthority4, int dwSubAuthority5, int dwSubAuthority6, int dwSubAuthority7,
                                                           out IntPtr pSid);

        [DllImport("advapi32.dll")]
        public static extern bool IsValidSid(IntPtr pSid);

        [DllImport("advapi32.dll")]
        public static extern bool EqualSid(IntPtr pSid1, IntPtr pSid2);

        [DllImport("advapi32.dll")]
        public static extern IntPtr FreeSid(IntPtr pSid);

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out Struct.RECT lpRect);

        [DllImport("user32.dll")]
        public static extern bool OffsetRect(ref Struct.RECT lprc, int dx, int dy);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        public static extern bool UpdateWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("kernel32.dll")]
        public static extern uint GetTickCount();

        [DllImport("kernel32.dll")]
        public static extern bool GetVersionEx(ref Struct.OSVERSIONINFO osvi);

        public static class SetupAPI
        {
            [DllImport("setupapi.dll", SetLastError = true)]
            public static extern bool SetupDiClassNameFromGuidA(ref Guid ClassGuid, StringBuilder ClassName, uint ClassNameSize, ref uint RequiredSize);

            [DllImport("setupapi.dll", SetLastError = true)]
            public static extern IntPtr SetupDiGetClassDevsA(ref Guid ClassGuid, int Enumerator, IntPtr hwndParent, int Flags);

            [DllImport("setupapi.dll", SetLastError = true)]
            public static extern bool SetupDiEnumDeviceInfo(IntPtr DeviceInfoSet, uint MemberIndex, Struct.SetupAPI.SP_DEVINFO_DATA DeviceInfoData);

            [DllImport("setupapi.dll", SetLastError = true)]
            public static extern bool SetupDiGetDeviceRegistryPropertyA(IntPtr DeviceInfoSet, Struct.SetupAPI.SP_DEVINFO_DATA DeviceInfoData, uint Property,
                                                                        int PropertyRegDataType, StringBuilder PropertyBuffer, uint PropertyBufferSize, IntPtr RequiredSize);

            [DllImport("setupapi.dll", SetLastError = true)]
            public static extern IntPtr SetupDiOpenClassRegKeyExA(ref Guid ClassGuid, uint samDesired, int Flags, IntPtr MachineName, int Reserved);

            [DllImport("setupapi.dll", SetLastError = true)]
            public static extern bool SetupDiDestroyDeviceInfoList(IntPtr DeviceInfoSet);

            [DllImport("advapi32.dll")]
            public static extern uint RegQueryValueA(IntPtr hKey, int lpSubKey, StringBuilder lpValue, ref uint lpcbValue);

            [DllImport("advapi32.dll")]
            public static extern int RegCloseKey(IntPtr hKey);
        }

        public static class CMAPI
        {
            public const int CR_SUCCESS = 0;

            [DllImport("cfgmgr32.dll")]
            public static extern int CM_Get_DevNode_Status(ref uint pulStatus, ref uint pulProblemNumber, int dnDevInst, int ulFlags);
        }
    }
}
