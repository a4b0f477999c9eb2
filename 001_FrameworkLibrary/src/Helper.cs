using System;
using System.Runtime.InteropServices;
using System.Management;
using System.Globalization;
using System.Windows.Forms;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Drawing;
using System.Security;
using System.Security.Principal;

using Microsoft.Win32;

namespace Framework.Library
{
	public class Helper
	{
        /// <summary>
        /// Resolves the base folder once and caches it in a static field. The Framework key is
        /// opened read-only under HKLM and its BaseFolder value is read. If the key or value is
        /// missing or empty, Application.StartupPath is used instead. An empty field means the
        /// folder has not been resolved yet, so if every source fails or throws, each later call
        /// tries again.
        /// </summary>
        public static string BaseFolder
        {
            get
            {
                if (baseFolder == "")
                {
                    try
                    {
                        RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"Software\Alririo\Empowering Technology 3.0\Framework", false);
                        // OpenSubKey returns null when the key is absent, and control then skips
                        // straight to the StartupPath fallback.
                        if (regkey != null)
                        {
                            object folder = regkey.GetValue("BaseFolder", null);
                            if (folder != null)
                            {
                                baseFolder = folder.ToString();
                            }
                            regkey.Close();
                        }

                        // This is reached when the key is missing, when the value is missing, and
                        // when the value is stored as an empty string.
                        if (baseFolder == "")
                        {
                            baseFolder = Application.StartupPath;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return baseFolder;
            }
        }

        /// <summary>
        /// Returns true only when the current process token's group list contains the built-in
        /// administrators alias SID. The groups are read with GetTokenInformation and each entry is
        /// compared with EqualSid. An invalid administrators SID, a failed group query or no match
        /// all give false.
        /// </summary>
        public static bool IsAdmin
        {
            get
            {
                // This sets the principal policy for the whole application domain on every read,
                // as a side effect of checking.
                AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);

                using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
                {
                    uint dwSize = 0;
                    // This first call passes a null buffer of size zero and serves as a size
                    // query. Its return value is discarded, because bResult is overwritten below.
                    // Only dwSize, which receives the required byte count, is used.
                    bool bResult = Win32Lib.GetTokenInformation(identity.Token,
                                                                Enum.TOKEN_INFORMATION_CLASS.TokenGroup,
                                                                IntPtr.Zero,
                                                                dwSize,
                                                                out dwSize);
                    // The buffer is sized from the first query. It and the administrators SID are
                    // freed on both the match path and the fall-through path.
                    IntPtr ptrTokenGroups = Marshal.AllocHGlobal((int)dwSize);
                    // Only the last byte of the six-byte authority is set. With two subauthorities
                    // (the built-in domain RID and the admins alias RID) and the other six left at
                    // zero, AllocateAndInitializeSid builds the SID to look for.
                    Struct.SID_IDENTIFIER_AUTHORITY authNT = new Struct.SID_IDENTIFIER_AUTHORITY();
                    authNT.value = new byte[6];
                    authNT.value[5] = 5;
                    IntPtr ptrSidAdministrators = IntPtr.Zero;
                    Win32Lib.AllocateAndInitializeSid(ref authNT,
                                                      2,
                                                      Constant.Advapi32.SECURITY_BUILTIN_DOMAIN_RID,
                                                      Constant.Advapi32.DOMAIN_ALIAS_RID_ADMINS,
                                                      0, 0, 0, 0, 0, 0,
                                                      out ptrSidAdministrators);

                    // If allocation failed, the SID is not valid, the token query is skipped, and
                    // control goes to cleanup and returns false.
                    if (Win32Lib.IsValidSid(ptrSidAdministrators))
                    {
                        bResult = Win32Lib.GetTokenInformation(identity.Token,
                                                               Enum.TOKEN_INFORMATION_CLASS.TokenGroup,
                                                               ptrTokenGroups,
                                                               dwSize,
                                                               out dwSize);

                        if (bResult)
                        {
                            // The TOKEN_GROUPS buffer begins with the group count, read here as a
                            // 32-bit integer.
                            uint SidCount = (uint)Marshal.ReadInt32(ptrTokenGroups);
                            // The array start is taken from the managed TOKEN_GROUPS layout rather
                            // than assumed, so any padding between the count and the array follows
                            // that struct's definition.
                            IntPtr Sids = (IntPtr)((long)ptrTokenGroups + (long)Marshal.OffsetOf(typeof(Struct.TOKEN_GROUPS), "Groups"));

                            for (uint i = 0; i < SidCount; ++i)
                            {
                                Struct.SID_AND_ATTRIBUTES item = (Struct.SID_AND_ATTRIBUTES)Marshal.PtrToStructure(Sids, typeof(Struct.SID_AND_ATTRIBUTES));

                                if (Win32Lib.IsValidSid(item.Sid))
                                {
                                    if (Win32Lib.EqualSid(item.Sid, ptrSidAdministrators))
                                    {
                                        Win32Lib.FreeSid(ptrSidAdministrators);
                                        Marshal.FreeHGlobal(ptrTokenGroups);
                                        return true;
                                    }
                                }
                                // Each step advances by the marshalled size of one
                                // SID_AND_ATTRIBUTES. This happens for invalid SIDs too, so a bad
                                // entry is skipped and does not stop the scan.
                                Sids = (IntPtr)(((long)Sids) + Marshal.SizeOf(typeof(Struct.SID_AND_ATTRIBUTES)));
                            }
                        }
                    }

                    Win32Lib.FreeSid(ptrSidAdministrators);
                    Marshal.FreeHGlobal(ptrTokenGroups);
                }
                return false;
            }
        }

        /// <summary>
        /// Counts the present devices of the battery setup class once, through DeviceClass, and
        /// caches the count in batteryNumber, where -1 means not yet counted. The result is true
        /// only when more than one such device is found. For example, a count of 2 gives true,
        /// while 1 or 0 gives false.
        /// </summary>
        public static bool IsNB
        {
            get
            {
            	if(batteryNumber == -1)
            	{
            		DeviceClass device = new DeviceClass(Constant.SetupAPI.BatteryGUID);
            		if(device != null && device.Devices != null)
            		{
            			batteryNumber = device.Devices.Count;
            		}
            		else
            		{
            			batteryNumber = 0;
            		}
            	}
            	return batteryNumber > 1 ? true : false; 
            }
        }

        /// <summary>
        /// Reads the NotificationLoc value from the Framework key. When that value is absent or
        /// empty, it falls back to BaseFolder plus "\NotificationCenter", but only if that
        /// directory exists. Otherwise it stays empty. Because an empty string is also the "not
        /// loaded" marker, an empty result is looked up again on every call.
        /// </summary>
        public static string NotificationLoc
        {
            get
            {
                if (notificationLoc == "")
                {
                    try
                    {
                        RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"Software\Alririo\Empowering Technology 3.0\Framework", false);
                        if (regkey != null)
                        {
                            object folder = regkey.GetValue("NotificationLoc", null);
                            if (folder != null)
                            {
                                notificationLoc = folder.ToString();
                            }
                            regkey.Close();
                        }

                        if (notificationLoc == "")
                        {
                            // For example, with BaseFolder "C:\App" the candidate is
                            // "C:\App\NotificationCenter". It is kept only if Directory.Exists
                            // confirms that directory.
                            notificationLoc = BaseFolder + @"\" + "NotificationCenter";

                            if (Directory.Exists(notificationLoc))
                            {
                                notificationLoc = BaseFolder + @"\" + "NotificationCenter";
                            }
                            else
                            {
                                notificationLoc = "";
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return notificationLoc;
            }
        }

        /// <summary>
        /// Reads an integer start time from the Framework key, with 0 serving as the "not loaded"
        /// marker. A stored 0, a missing value or a failure therefore causes a fresh registry read
        /// on each call. A non-numeric value makes Convert.ToInt32 throw; the catch swallows it and
        /// 0 is returned.
        /// </summary>
        public static int NotificationCanStartTime
        {
            get
            {
                if (notificationCanStartTime == 0)
                {
                    try
                    {
                        RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"Software\Alririo\Empowering Technology 3.0\Framework", false);
                        if (regkey != null)
                        {
                            object time = regkey.GetValue("NotificationCanStartTime", null);
                            if (time != null)
                            {
                                notificationCanStartTime = Convert.ToInt32(time.ToString());
                            }
                            regkey.Close();
                        }
                        else
                        {
                            notificationCanStartTime = 0;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }

                return notificationCanStartTime;
            }
        }

        /// <summary>
        /// Delegates to IsRunning with a fixed caption and mutex name and no window class. When
        /// another instance's window is found, a message is posted to it and false is returned.
        /// IsRunning also returns zero when the mutex is held elsewhere but no window turns up, so
        /// that case is reported as a single instance too.
        /// </summary>
        public static bool IsSingleInstance()
        {
            string mutexName = "{9F568459-4663-434d-A2A5-780D81A80B50}";
            IntPtr hwnd = IntPtr.Zero;
            if ((hwnd = IsRunning("Empowering Technology", mutexName, null)) != IntPtr.Zero)
            {
                // PostMessage queues the message and returns without waiting for the other window
                // to handle it.
                Win32Lib.PostMessage(hwnd, 2309, 0, 0);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the named mutex, requesting initial ownership, and keeps it in the static mutex
        /// field. The return value is IntPtr.Zero when this process owns the mutex, when creating
        /// it throws one of the four caught exception types, or when no matching window is found
        /// even after a retry. Otherwise it returns the other instance's window handle, after
        /// restoring it and bringing it to the front.
        /// </summary>
        public static IntPtr IsRunning(string caption, string mutexName, string wndClassName)
        {
            try
            {
                // The Mutex constructor grants initial ownership only when this call actually
                // creates the named mutex. When the name already exists, the object is returned
                // without being owned.
                mutex = new Mutex(true, mutexName);
            }
            catch (ArgumentException)
            {
                return IntPtr.Zero;
            }
            catch (ApplicationException)
            {
                return IntPtr.Zero;
            }
            catch (UnauthorizedAccessException)
            {
                return IntPtr.Zero;
            }
            catch (IOException)
            {
                return IntPtr.Zero;
            }

            // The one-millisecond wait succeeds when this thread already owns the mutex, including
            // when it just created it. It times out when another process holds it.
            if (mutex.WaitOne(1, false))
            {
                return IntPtr.Zero;
            }
            else
            {
                // Passing a null class name makes FindWindow match by caption alone, which is how
                // IsSingleInstance calls it.
                IntPtr hParentWnd = Win32Lib.FindWindow(wndClassName, caption);
                if (hParentWnd == IntPtr.Zero)
                {
                    // The lookup is retried once after one second, for a running instance whose
                    // window is not yet found. If the second lookup also fails, zero is returned.
                    Thread.Sleep(1000);
                    hParentWnd = Win32Lib.FindWindow(wndClassName, caption);
                }

                if (hParentWnd != IntPtr.Zero)
                {
                    // Bring the previous instance window to the front.
                    Win32Lib.ShowWindow(hParentWnd, Constant.User32.SW_RESTORE);
                    Win32Lib.SetForegroundWindow(hParentWnd);
                }

                return hParentWnd;
            }
        }
		
		
		/// <summary>
        /// 判斷是否為支援的OS (Windows NT 6.0)
        /// </summary>
        public static bool IsOSSupported()
        {
            // Returns true only for platform NT with version 6.0. GetVersionEx is tried first, and
            // Environment.OSVersion is the fallback when that call fails. For example, version 6.1
            // gives false on either path.
            Struct.OSVERSIONINFO verInfo = new Struct.OSVERSIONINFO();    //用以儲存OS的version
            // GetVersionEx requires the size field to hold the structure's marshalled size before
            // the call.
            verInfo.dwOSVersionInfoSize = Marshal.SizeOf(verInfo);

            if (!Win32Lib.GetVersionEx(ref verInfo))
            {
                OperatingSystem dotNetOsInfo = Environment.OSVersion;
                if ((dotNetOsInfo.Platform == PlatformID.Win32NT) && (dotNetOsInfo.Version.Major == 6))
                {
                    if (dotNetOsInfo.Version.Minor == 0)
                    {
                        return true;
                    }
                }

                return false;
            }

            // Platform id 2 is the Win32 NT platform value, the same test that PlatformID.Win32NT
            // makes in the fallback branch.
            if ((verInfo.dwPlatformId == 2) && (verInfo.dwMajorVersion == 6))
            {
                if (verInfo.dwMinorVersion == 0)
                {
                    return true;
                }
            }

            return false;
        }
		
		/// <summary>
        /// 判斷是否為宏碁機器
        /// </summary>
        public static bool IsAlririoMachine()
        {
            // The registry flag takes precedence: a value of "1" gives true, and any other value
            // that is present gives false. Only when the key or the value is missing does the
            // method query Win32_ComputerSystem through WMI and test whether the lowercased
            // manufacturer contains the searched substring.
            RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"Software\Alririo\Empowering Technology 3.0\Framework", false);
            if (regkey != null)
            {
                if (regkey.GetValue("Alririo") != null)
                {
                    if (regkey.GetValue("Alririo").ToString().Equals("1"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }

            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_ComputerSystem");
            if (searcher != null)
            {
                // The method returns on the first instance that reports a manufacturer, so any
                // later instances are not examined.
                foreach (ManagementObject managementObject in searcher.Get())
                {
                    if (managementObject["Manufacturer"] != null)
                    {
                        string manufacturer = managementObject["Manufacturer"].ToString().ToLower(System.Globalization.CultureInfo.InvariantCulture);
                        return (manufacturer.IndexOf("alririo") < 0) ? false : true;
                    }
                }
            }
            return false;
        }
		
		
		/// <summary>
		/// Animates hwnd from its current rectangle to the rectangle passed in, then snaps it
		/// exactly into place. Moving to a taller rectangle counts as showing and takes 200 ms;
		/// anything else takes 300 ms. Positions are driven by elapsed tick count, not by a fixed
		/// number of steps.
		/// </summary>
		public static void SlideWindow(IntPtr hwnd, ref Struct.RECT rect, bool isShown)
        {
            bool showUp;

            Struct.RECT newRect = rect;
            Struct.RECT oldRect;
            Win32Lib.GetWindowRect(hwnd, out oldRect);
            Console.WriteLine("RectOld top={0}, bottom={1}, left={2}, right={3}", oldRect.top, oldRect.bottom, oldRect.left, oldRect.right);
            Console.WriteLine("RectNew top={0}, bottom={1}, left={2}, right={3}", newRect.top, newRect.bottom, newRect.left, newRect.right);
            // For example, an old height of 0 (top 500, bottom 500) and a new height of 200 (top
            // 300, bottom 500) give showUp true.
            showUp = ((newRect.bottom - newRect.top) > (oldRect.bottom - oldRect.top));

            // Each offset is the sum of the deltas on both edges. In the example above, offsetY =
            // (500 - 500) + (300 - 500) = -200 and offsetX = 0.
            int offsetX = newRect.right - oldRect.right + newRect.left - oldRect.left;
            int offsetY = newRect.bottom - oldRect.bottom + newRect.top - oldRect.top;
            Console.WriteLine("Show={0} offsetX={1}, offsetY={2}", showUp, offsetX, offsetY);
            long timeout;
            if (showUp)
            {
                // When showing, the window first takes its new size, placed at the target shifted
                // back by the offset, so the linear slide below ends at the target. In the
                // example, it starts at top 500, bottom 700 and moves up by 200.
                oldRect = newRect;
                Win32Lib.OffsetRect(ref oldRect, -offsetX, -offsetY);
                Win32Lib.SetWindowPos(hwnd, IntPtr.Zero, oldRect.left, oldRect.top,
                                      oldRect.right - oldRect.left, oldRect.bottom - oldRect.top,
                                      Constant.User32.SWP_FRAMECHANGED | Constant.User32.SWP_NOACTIVATE | Constant.User32.SWP_NOZORDER);
                timeout = 200;
            }
            else
            {
                timeout = 300;
            }


            long start, now;
            int x, y;
            start = Win32Lib.GetTickCount();
            // Each position is start plus offset times elapsed over timeout, computed in long
            // before the cast. For example, with timeout 200, elapsed 100 and offsetY -200, y is
            // 500 - 100 = 400.
            while ((now = Win32Lib.GetTickCount()) < start + timeout)
            {
                x = (int)(oldRect.left + offsetX * (now - start) / timeout);
                y = (int)(oldRect.top + offsetY * (now - start) / timeout);
                Win32Lib.SetWindowPos(hwnd, IntPtr.Zero, x, y, 0, 0,
                                      Constant.User32.SWP_NOSIZE | Constant.User32.SWP_NOZORDER
                                      | Constant.User32.SWP_NOACTIVATE);

                // When showing, the window itself is repainted. When hiding, the desktop is
                // repainted so the area the window leaves is redrawn.
                if (showUp)
                {
                    Win32Lib.UpdateWindow(hwnd);
                }
                else
                {
                    Win32Lib.UpdateWindow(Win32Lib.GetDesktopWindow());
                }
            }
            // The loop exits before elapsed reaches timeout, so this final call places the window
            // at the exact target rectangle and size.
            Win32Lib.SetWindowPos(hwnd, IntPtr.Zero, newRect.left, newRect.top, newRect.right - newRect.left, newRect.bottom - newRect.top,
                                  Constant.User32.SWP_FRAMECHANGED | Constant.User32.SWP_NOACTIVATE | Constant.User32.SWP_NOZORDER);

        }

        /// <summary>
        /// Slides hwnd vertically from its current top to newYPos. The x position is held at
        /// newXPos from the first frame. The duration is 250 ms when showing and 300 ms when
        /// hiding, and steps is used as that duration in milliseconds. The loop spins on
        /// GetTickCount and repositions the window only when the tick value changes.
        /// </summary>
        public static void Slide(IntPtr hwnd, bool isShown, int newXPos, int newYPos)
        {
            long now;
            int steps = isShown ? 250 : 300;
            long start = Win32Lib.GetTickCount();
            long timeout = start + steps;
            int currentY;
            long lastTimeStamp = -1;

            Struct.RECT rect;
            Win32Lib.GetWindowRect(hwnd, out rect);
            Console.WriteLine("TOP={0}", rect.top);
            int counter = 0;
            while ((now = Win32Lib.GetTickCount()) < timeout)
            {
                // lastTimeStamp skips repeat moves within one tick value, so each distinct reading
                // moves the window at most once.
                if (lastTimeStamp != now)
                {
                    lastTimeStamp = now;

                    // The y position is interpolated linearly in integer math. For example, top
                    // 800, newYPos 600, 125 ms elapsed and steps 250 give 800 - (200 * 125) / 250
                    // = 700.
                    currentY = rect.top - (((rect.top - newYPos) * (int)(now - start)) / steps);
                    Console.WriteLine("{0} current Y-position={1}, time {2}, timestart {3}", counter, currentY, now, start);
                    counter++;

                    Win32Lib.SetWindowPos(hwnd, IntPtr.Zero, newXPos, currentY, 0, 0,
                        Constant.User32.SWP_NOZORDER | Constant.User32.SWP_NOSIZE |
                        Constant.User32.SWP_NOACTIVATE);

                    if (isShown)
                    {
                        Win32Lib.UpdateWindow(hwnd);
                    }
                    else
                    {
                        Win32Lib.UpdateWindow(Win32Lib.GetDesktopWindow());
                    }
                }
            }

            Console.WriteLine("Final Y-Position={0}", newYPos);
            // The final call places the window exactly at the target, because the last loop frame
            // falls short of the full duration.
            Win32Lib.SetWindowPos(hwnd, IntPtr.Zero, newXPos, newYPos, 0, 0,
                                  Constant.User32.SWP_NOZORDER | Constant.User32.SWP_NOSIZE |
                                  Constant.User32.SWP_NOACTIVATE);
            Win32Lib.UpdateWindow(hwnd);
        }

        /// <summary>
        /// 取得系統預設瀏覽器位置，取不到時為 IE 位置
        /// </summary>
        public static string GetDefaultBrowser()
        {
            // The default is the Internet Explorer path under %ProgramFiles%. When the HTTP open
            // command has a default value, that value is cut after its last ".exe", and if ".exe"
            // is found, its quotes are removed. The result is then wrapped in quotes. The early
            // return for a missing key hands back this default path unquoted.
            string url = string.Format(@"{0}\Internet Explorer\iexplore.exe", Environment.ExpandEnvironmentVariables(@"%ProgramFiles%"));

            RegistryKey regkey = Registry.LocalMachine.OpenSubKey(@"Software\Classes\HTTP\shell\open\command", false);
            if (regkey == null)
            {
                return url;
            }

            // Get the default browser's open command.
            object value = regkey.GetValue("", null);
            regkey.Close();

            if (value != null && value.ToString() != "")
            {
                url = value.ToString();
                // For example, "\"C:\B\b.exe\" -- \"%1\"" is cut to "\"C:\B\b.exe", stripped to
                // C:\B\b.exe, and returned as "\"C:\B\b.exe\"". A command without ".exe" is quoted
                // whole, inner quotes included.
                int index = url.LastIndexOf(@".exe");
                if (index >= 0)
                {
                    url = url.Substring(0, index + 4);

                    if (url.IndexOf("\"") >= 0)
                    {
                        url = url.Replace("\"", "");
                    }
                }
            }

            url = string.Format("\"{0}\"", url);

            return url;
        }

        public static string SystemPublicFolder()
        {
            // ExpandEnvironmentVariables leaves an undefined variable as is, so "%PUBLIC%" itself
            // is returned when the variable is not set.
            return Environment.ExpandEnvironmentVariables(@"%PUBLIC%");
        }

        public static bool CheckOpposition()
        {
            // Returns false only when the Opposition value is exactly "1". A missing key makes
            // regKey null, and a missing value makes GetValue return null. In both cases the
            // ToString call throws, the catch-all handles it, and true is returned.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Alririo\Empowering Technology 3.0\Framework");
            try
            {
                string opposition = regKey.GetValue("Opposition").ToString();

                if (opposition == "1")
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return true;
            }
        }

        public static Enum.ComputerType CheckComputerType()
        {
            // Returns MachineType_DT only for a MachineType value of exactly "1". Any other value,
            // a missing value or a missing key (through the catch-all) gives MachineType_NB.
            RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Alririo\Empowering Technology 3.0\Framework");
            try
            {
                string machineType = regKey.GetValue("MachineType").ToString();

                if (machineType == "1")
                {
                    return Enum.ComputerType.MachineType_DT;
                }
                return Enum.ComputerType.MachineType_NB;
            }
            catch
            {
                return Enum.ComputerType.MachineType_NB;
            }
        }

        /// <summary>
        /// Works out AppearanceChangeValue from the Framework key and WMI. An AppearanceChange
        /// value of "1" sets it to 1, while "0" or "2" set it to 0; these three values also skip
        /// the model lookup. Otherwise, the value is reset to 0 if no model name is found through
        /// the two WMI queries. The names found are only written to the console. Every exception is
        /// swallowed.
        /// </summary>
        public static void CheckMachineType()
        {
            try
            {
                RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"Software\Alririo\Empowering Technology 3.0\Framework", false);
                // If the key is missing, it is created under HKLM, which needs write access there.
                // A failure throws into the catch-all and leaves AppearanceChangeValue unchanged.
                if (regKey == null)
                    regKey = Registry.LocalMachine.CreateSubKey(@"Software\Alririo\Empowering Technology 3.0\Framework");

                bool bNewSetup = true;
                if (regKey != null)
                {
                    object oldVal = regKey.GetValue("MachineType", null);
                    if (oldVal != null && oldVal.ToString() == "1")
                    {
                        bNewSetup = false;
                    }

                    bool bModelName = true;
                    bool bVendorName = true;

                    // Check AppearanceChange
                    object appearanceChange = regKey.GetValue("AppearanceChange", null);
                    // A value other than "0", "1" or "2" leaves bModelName true, so the model is
                    // still looked up.
                    if (appearanceChange != null)
                    {
                        if (appearanceChange.ToString() == "1")
                        {
                            AppearanceChangeValue = 1;
                            bModelName = false;

                            Console.WriteLine("AppearanceChange has already been set to 1.");
                        }
                        else if (appearanceChange.ToString() == "0")
                        {
                            AppearanceChangeValue = 0;
                            bModelName = false;
                        }
                        else if (appearanceChange.ToString() == "2")
                        {
                            AppearanceChangeValue = 0;
                            bModelName = false;
                            Console.WriteLine("Veriton cmdline added. Set AppearanceChange to 0.");
                        }

                    }

                    WqlObjectQuery query = new WqlObjectQuery("Select * from " + Constant.wmiCSQuery);
                    ManagementObjectSearcher readWMI = new ManagementObjectSearcher(query);
                    if (readWMI != null)
                    {
                        // This first query only logs names and does not clear either flag.
                        foreach (ManagementObject managementObject in readWMI.Get())
                        {
                            if (bModelName)
                            {
                                if (managementObject["Model"] != null)
                                {
                                    string modelName = managementObject["Name"].ToString().ToLower();
                                    Console.WriteLine("Query model name from Win32_ComputerSystem={0}", modelName);
                                }
                            }

                            if (managementObject["Manufacturer"] != null)
                            {
                                string vendorName = managementObject["Manufacturer"].ToString().ToLower();
                                Console.WriteLine("Query vedor name from Win32_ComputerSystem={0}", vendorName);
                            }
                        }
                    }


                    // bVendorName is never cleared before this point, so the second query always
                    // runs when the key opened.
                    if (bModelName || bVendorName)
                    {
                        // The same query object and searcher are reused: only the query string
                        // changes, and assigning Query makes the searcher run the new text.
                        query.QueryString = "Select * from " + Constant.wmiCSPQuery;
                        readWMI.Query = query;
                        if (readWMI != null)
                        {
                            foreach (ManagementObject managementObject in readWMI.Get())
                            {
                                if (bModelName)
                                {
                                    if (managementObject["Name"] != null)
                                    {
                                        string modelName = managementObject["Name"].ToString().ToLower();
                                        Console.WriteLine("Query model name from Win32_ComputerSystemRoot={0}", modelName);
                                        // Clearing the flags on the first instance that has a
                                        // value stops later instances from logging again and marks
                                        // the name as found.
                                        bModelName = false;
                                    }
                                }
                                if (bVendorName)
                                {
                                    if (managementObject["Vendor"] != null)
                                    {
                                        string vendorName = managementObject["Vendor"].ToString().ToLower();
                                        Console.WriteLine("Query vendor name from Win32_ComputerSystemRoot={0}", vendorName);
                                        bVendorName = false;
                                    }
                                }
                            }
                        }
                    }

                    // A model name was found in neither query, so AppearanceChangeValue falls back
                    // to 0.
                    if (bModelName)
                    {
                        AppearanceChangeValue = 0;
                    }

                    regKey.Close();

                    if (readWMI != null)
                    {
                        readWMI.Dispose();
                    }
                }

            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Works like IsRunning but returns a bool and waits zero milliseconds. It returns true
        /// when this process holds the mutex, and false when creating the mutex throws anything.
        /// Otherwise it restores the other instance's window and brings it to the front, and
        /// returns false whether or not that window was found. It stores the mutex in the same
        /// static field as IsRunning.
        /// </summary>
        public static bool SingleInstance(string caption, string mutexName, string wndClassName)
        {
            try
            {
                mutex = new Mutex(true, mutexName);
            }
            catch
            {
                return false;
            }

            if (mutex.WaitOne(0, false))
            {
                return true;
            }
            else
            {
                IntPtr hParentWnd = Win32Lib.FindWindow(wndClassName, caption);
                if (hParentWnd != IntPtr.Zero)
                {
                    // Bring the previous instance window to the front.
                    Win32Lib.ShowWindow(hParentWnd, Constant.User32.SW_RESTORE);
                    Win32Lib.SetForegroundWindow(hParentWnd);
                }

                return false;
            }
        }

        /// <summary>
        /// An empty string marks the folder as not yet resolved, as BaseFolder checks.
        /// </summary>
        private static string baseFolder = "";
        
        /// <summary>
        /// An empty string marks the location as not yet loaded. The same value is also a possible
        /// result, so an empty result is reloaded on each call.
        /// </summary>
        private static string notificationLoc = "";
        /// <summary>
        /// Zero marks the start time as not yet loaded, so a stored zero is read again on every
        /// call.
        /// </summary>
        private static int notificationCanStartTime = 0;

		/// <summary>
		/// Written only by CheckMachineType among the members shown. It is public and mutable, so
		/// other code can read or change it directly.
		/// </summary>
		public static int AppearanceChangeValue = 0;
		public static int MachineTypeValue = 0;
		
		/// <summary>
		/// -1 means the battery devices have not been counted yet. After the first IsNB read it
		/// holds the count, which is zero or more.
		/// </summary>
		private static int batteryNumber = -1;

        /// <summary>
        /// The mutex created by IsRunning or SingleInstance is kept here. Each call replaces the
        /// previous reference.
        /// </summary>
        private static Mutex mutex = null;
    }
    
    /// <summary>
    /// All the work happens in the constructor, which gathers three things for a device setup class
    /// GUID: the class name, the names of the devices present, and the class description from the
    /// installer class key. The properties only expose these results, and each stays "Unknown" or
    /// empty when its step fails.
    /// </summary>
    public class DeviceClass
    {
        private Guid devGuid;
        public Guid DevGuid
        {
            get
            {
                return devGuid;
            }
        }

        private string className = "Unknown";
        public string ClassName
        {
            get
            {
                return className;
            }
        }

        private string classDesc = "Unknown";
        public string ClassDesc
        {
            get
            {
                return classDesc;
            }
        }

        private System.Collections.ObjectModel.Collection<Device> devices = new System.Collections.ObjectModel.Collection<Device>();
        public System.Collections.ObjectModel.Collection<Device> Devices
        {
            get
            {
                return devices;
            }
        }

        public DeviceClass(Guid guid)
        {
        	// The first SetupDiClassNameFromGuidA call uses a zero-capacity buffer so that req
        	// receives the required length. The buffer is then enlarged to that length and the
        	// call is repeated to fill it. If req stays zero, className keeps "Unknown".
        	uint req = 0;
            devGuid = guid;
            StringBuilder sb = new StringBuilder("");
            sb.Capacity = (int)req;
            req = (uint)sb.Capacity;
            Win32Lib.SetupAPI.SetupDiClassNameFromGuidA(
                ref devGuid, sb, req, ref req);
            if(req != 0)
            {
            	sb.Capacity = (int)req;
            	Win32Lib.SetupAPI.SetupDiClassNameFromGuidA(
                        ref devGuid, sb, req, ref req);
            	className = sb.ToString();
            }
            
	        StringBuilder devDesc = new StringBuilder("");
    	    devDesc.Capacity = (int)Constant.SetupAPI.MAX_DEV_LEN;
        	req = 0;
            IntPtr deviceInfoSet;
            bool retValue;
            // Each pass opens a fresh set of present devices for the class and asks for the device
            // at index req. The loop ends at the first index that SetupDiEnumDeviceInfo cannot
            // return. If a set cannot be opened, the constructor returns with the devices
            // collected so far and classDesc left "Unknown".
            do
            {
                deviceInfoSet = Win32Lib.SetupAPI.SetupDiGetClassDevsA(
                    ref devGuid, 0, IntPtr.Zero, Constant.SetupAPI.DIGCF_PRESENT);
                if ((int)deviceInfoSet == Constant.SetupAPI.INVALID_HANDLE_VALUE)
                {
                    return;
                }
                Struct.SetupAPI.SP_DEVINFO_DATA did = new Struct.SetupAPI.SP_DEVINFO_DATA();
                // cbSize must match the native SP_DEVINFO_DATA size, which is 32 bytes in a 64-bit
                // process and 28 in a 32-bit one.
                did.cbSize = (IntPtr.Size == 8) ? 32 : 28;
                did.DevInst = 0;
                did.ClassGuid = System.Guid.Empty;
                did.Reserved = 0;
                retValue = Win32Lib.SetupAPI.SetupDiEnumDeviceInfo(deviceInfoSet, req, did);
                if (retValue == true)
                {
                    // The friendly name is tried first. If it is missing, the device description
                    // is read into the same buffer, and a device entry is added in either case.
                    if (Win32Lib.SetupAPI.SetupDiGetDeviceRegistryPropertyA(deviceInfoSet, did
                            , Constant.SetupAPI.SPDRP_FRIENDLYNAME, 0
                            , devDesc, Constant.SetupAPI.MAX_DEV_LEN, IntPtr.Zero))
                    {
                        devices.Add(new Device(devDesc.ToString()));
                    }
                    else
                    {
                        Win32Lib.SetupAPI.SetupDiGetDeviceRegistryPropertyA(deviceInfoSet, did
                            , Constant.SetupAPI.SPDRP_DEVICEDESC, 0
                            , devDesc, Constant.SetupAPI.MAX_DEV_LEN, IntPtr.Zero);
                        devices.Add(new Device(devDesc.ToString()));
                    }
                    // Each pass gets its own set; the next pass gets another, so this one goes.
                    Win32Lib.SetupAPI.SetupDiDestroyDeviceInfoList(deviceInfoSet);
                                
                    Boolean IsHide = false;

                    uint status = 0;
                    uint problemNumber = 0;
                    if (Win32Lib.CMAPI.CM_Get_DevNode_Status(ref status, ref problemNumber, did.DevInst, 0) == Win32Lib.CMAPI.CR_SUCCESS)
                    {
                        if ((status & Constant.SetupAPI.DN_NO_SHOW_IN_DM) != 0 ||
                             problemNumber == 22)
                        {
                            IsHide = false;
                        }
                        else
                        {
                            IsHide = true;
                        }

                        if (IsHide == false)
                        {
                            // In a do-while, continue jumps to the while test. retValue is true
                            // here, so the loop moves on to the next index.
                            req++;
                            continue;
                        }
                    }
                }
                req++;
            } while (retValue);

            // The set left over from the final pass, whose enumeration failed, was not destroyed
            // inside the loop, so it is destroyed on both exit paths below. The class installer
            // key's default value, read with a zero subkey, supplies the class description.
            IntPtr hKey = Win32Lib.SetupAPI.SetupDiOpenClassRegKeyExA(ref devGuid,
                        Constant.SetupAPI.MAXIMUM_ALLOWED, Constant.SetupAPI.DIOCR_INSTALLER, IntPtr.Zero, 0);
            if ((int)hKey == Constant.SetupAPI.INVALID_HANDLE_VALUE)
            {
                Win32Lib.SetupAPI.SetupDiDestroyDeviceInfoList(deviceInfoSet);
                return;
            }
            uint Size = Constant.SetupAPI.MAX_DEV_LEN;
            StringBuilder sBuffer = new StringBuilder("");
            sBuffer.Capacity = (int)Constant.SetupAPI.MAX_DEV_LEN;
            // Size is passed in as the buffer capacity and the call may update it. Any result
            // other than ERROR_SUCCESS leaves the description as "Unknown".
            uint result = Win32Lib.SetupAPI.RegQueryValueA(hKey, 0, sBuffer, ref Size);
            if (result != Constant.SetupAPI.ERROR_SUCCESS)
            {
                this.classDesc = "Unknown";
            }
            else
            {
                this.classDesc = sBuffer.ToString();
            }
            Win32Lib.SetupAPI.RegCloseKey(hKey);
            Win32Lib.SetupAPI.SetupDiDestroyDeviceInfoList(deviceInfoSet);
        }
    }
    
    /// <summary>
    /// The only constructor always replaces the "Unknown" default with the name it is given.
    /// </summary>
    public class Device
    {
        private string devname = "Unknown";

        public Device(string name)
        {
            devname = name;
        }

        public string Name
        {
            get
            {
                return devname;
            }
        }
    }

    /// <summary>
    /// Wraps a log4net logger together with cached level flags. Every field is static, so all
    /// Logger instances share one logger, and the most recently constructed instance decides its
    /// name and flags.
    /// </summary>
    public class Logger
    {
        private static log4net.ILog logger = null;
        private static bool isDebugEnabled = true;
        private static bool isInfoEnabled = true;
        private static bool isWarningEnabled = false;
        private static bool isErrorEnabled = false;
        private static bool isFatalEnabled = false;

        public enum DebugLevel
        {
            LOGDEBUG,
            LOGINFORMATION,
            LOGWARNING,
            LOGERROR,
            LOGFATAL
        }

        /// <summary>
        /// Configure with no arguments reads log4net settings from the application configuration.
        /// Each construction reconfigures log4net and replaces the shared logger.
        /// </summary>
        public Logger(string loggerName)
        {
            log4net.Config.XmlConfigurator.Configure();
            logger = log4net.LogManager.GetLogger(loggerName);
            // The enabled flags are captured after XmlConfigurator.Configure runs, so they
            // reflect the program's configuration.
            isDebugEnabled = logger.IsDebugEnabled;
            isInfoEnabled = logger.IsInfoEnabled;
            isWarningEnabled = logger.IsWarnEnabled;
            isErrorEnabled = logger.IsErrorEnabled;
            isFatalEnabled = logger.IsFatalEnabled;
        }

        /// <summary>
        /// Maps each level to the matching log4net call and writes only when the cached flag for
        /// that level is set. Because the flags are cached at construction, later changes to the
        /// log4net configuration are not seen until another Logger is constructed.
        /// </summary>
        public void DoLogging(DebugLevel dbgLevel, string dbgMsg)
        {
            switch (dbgLevel)
            {
                case DebugLevel.LOGDEBUG:
                    if (isDebugEnabled)
                    {
                        logger.Debug(dbgMsg);
                    }
                    break;
                case DebugLevel.LOGINFORMATION:
                    if (isInfoEnabled)
                    {
                        logger.Info(dbgMsg);
                    }
                    break;
                case DebugLevel.LOGWARNING:
                    if (isWarningEnabled)
                    {
                        logger.Warn(dbgMsg);
                    }
                    break;
                case DebugLevel.LOGERROR:
                    if (isErrorEnabled)
                    {
                        logger.Error(dbgMsg);
                    }
                    break;
                case DebugLevel.LOGFATAL:
                    if (isFatalEnabled)
                    {
                        logger.Fatal(dbgMsg);
                    }
                    break;
                // An out-of-range value, such as (DebugLevel)7, falls back to debug logging, gated
                // by the debug flag.
                default:
                    if (isDebugEnabled)
                    {
                        logger.Debug(dbgMsg);
                    }
                    break;
            }
        }
    }
}
