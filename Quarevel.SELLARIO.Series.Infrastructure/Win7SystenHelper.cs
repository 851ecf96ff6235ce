/*
 * Starts Windows administration tools and ends or restarts the Windows session.
 * Win7SystenInternalHelper builds each tool's path from environment variables and hands it to
 * Process.Start. Win7OSHelper calls Win32 functions through P/Invoke. Restart and ShutDown first
 * enable the shutdown privilege on the process token through EnableShutdownPrivilege and then call
 * ExitWindowsEx. LogOff and ForcedLogOff call ExitWindowsEx directly, and no state is kept between
 * calls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Starts Windows administration tools. Each method does nothing if the tool's file is not
    /// found.
    /// </summary>
    public static class Win7SystenInternalHelper
    {
        #region Verwaltung
        /// <summary>
        /// This launcher builds its path from %SystemRoot% while the others use %windir%; both
        /// normally expand to the same Windows folder.
        /// </summary>
        public static void PowerShell()
        {
            // Environment variables are expanded so the path follows the system drive and Windows
            // folder of the current machine.
            string file = Environment.ExpandEnvironmentVariables(@"%SystemRoot%\system32\WindowsPowerShell\v1.0\powershell.exe");
            if (System.IO.File.Exists(file))
            {
                // The existence check only guards against a missing file; any exception thrown by
                // Process.Start itself still reaches the caller.
                Process.Start(file);
            }
        }
        public static void MDSched()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\MdSched.exe");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        /// <summary>
        /// An .msc file is a console document rather than a program, so starting it relies on
        /// Process.Start handing the file to the shell to open.
        /// </summary>
        public static void WF()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\WF.msc");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void TaskScheduler()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\taskschd.msc");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void Services()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\services.msc");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void MSConfig()
        {
            // The path is expanded so File.Exists checks it against the system folder and not
            // against the current working directory.
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\msconfig.exe");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void PerformanceMonitor()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\perfmon.msc");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void ISCSIPLC()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\iscsicpl.exe");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void EventViewer()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\eventvwr.msc");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void ODBC()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\odbcad32.exe");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void ComputerManagement()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\compmgmt.msc");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void ComExp()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\comexp.msc");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void TaskManager()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\taskmgr.exe");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void Control()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\control.exe");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        public static void DevMgmt()
        {
            string file = Environment.ExpandEnvironmentVariables(@"%windir%\system32\devmgmt.msc");
            if (System.IO.File.Exists(file))
            {
                Process.Start(file);
            }
        }
        #endregion
    }
    /// <summary>
    /// Ends the Windows session through ExitWindowsEx; the return value is ignored, so a refused
    /// request goes unnoticed.
    /// </summary>
    public static class Win7OSHelper
    {
        #region OS management
        [DllImport("user32.dll")]
        static extern int ExitWindowsEx(int operationFlag, int operationReason);

        /// <summary>
        /// Sequential layout with Pack = 1 keeps the three fields back to back in this order,
        /// giving the one-entry TOKEN_PRIVILEGES block that AdjustTokenPrivileges reads.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        struct TokPriv1Luid
        {
            /// <summary>
            /// Count is the number of privilege entries that follow, which is always one here.
            /// </summary>
            public int Count;
            public long Luid;
            public int Attr;
        }

        /// <summary>
        /// GetCurrentProcess returns a pseudo-handle that needs no closing, so only the token
        /// handle is passed to CloseHandle.
        /// </summary>
        [DllImport("kernel32.dll", ExactSpelling = true)]
        static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool OpenProcessToken(IntPtr processHandle, int desiredAccess, out IntPtr tokenHandle);

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool LookupPrivilegeValue(string systemName, string name, out long luid);

        [DllImport("advapi32.dll", SetLastError = true)]
        static extern bool AdjustTokenPrivileges(IntPtr tokenHandle, bool disableAll, ref TokPriv1Luid newState, int bufferLength, IntPtr previousState, IntPtr returnLength);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool CloseHandle(IntPtr handle);

        private static void EnableShutdownPrivilege()
        {
            IntPtr token;
            // 0x28 = TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY
            if (!OpenProcessToken(GetCurrentProcess(), 0x28, out token))
                return;
            try
            {
                // Attr 2 = SE_PRIVILEGE_ENABLED
                TokPriv1Luid tp = new TokPriv1Luid { Count = 1, Attr = 2 };
                // A null system name looks the privilege up on the local machine, and the token is
                // only adjusted when that lookup succeeds; a zero buffer length and null pointers
                // mean the previous privilege state is not returned.
                if (LookupPrivilegeValue(null, "SeShutdownPrivilege", out tp.Luid))
                    AdjustTokenPrivileges(token, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            }
            finally
            {
                // The finally block releases the token handle on every path after a successful
                // open, whether or not the lookup and the adjustment worked.
                CloseHandle(token);
            }
        }

        public static void Restart()
        {
            // The flag values come from the Win32 EWX_ constants: 0 logs off, 1 shuts down, 2
            // reboots and 4 forces the action.
            EnableShutdownPrivilege();
            // ExitWindowsEx only starts the reboot and returns before the system actually goes
            // down.
            ExitWindowsEx(2, 0);
        }
        /// <summary>
        /// Logging off does not need the shutdown privilege, so LogOff and ForcedLogOff do not call
        /// EnableShutdownPrivilege.
        /// </summary>
        public static void LogOff()
        {
            ExitWindowsEx(0, 0);
        }
        public static void ForcedLogOff()
        {
            // Flag 4 is the force bit added to the log-off value 0, so running applications are
            // closed without being asked to save their work.
            ExitWindowsEx(4, 0);
        }
        public static void ShutDown()
        {
            EnableShutdownPrivilege();
            // Flag 1 shuts down without a reboot. The privilege is enabled first because Windows
            // refuses a shutdown request from a process that lacks it.
            ExitWindowsEx(1, 0);
        }
        #endregion
    }
}
