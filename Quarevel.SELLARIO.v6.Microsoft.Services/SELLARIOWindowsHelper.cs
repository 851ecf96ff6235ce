/*
 * Reports facts about the running Windows system. It checks whether the OS meets a minimum
 * version, prints a name for older Windows releases, derives the bitness from an environment
 * variable, and decides from registry values whether the OS is a server edition. The methods share
 * no state and can be called in any order. Each call reads Environment or the registry afresh.
 */
using Microsoft.Win32;
using System;


namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    public static class SELLARIOWindowsHelper
    {
        #region Enums

        /// <summary>
        /// ENUM for Windows Operating system
        /// </summary>
        public enum OSVersion
        {
            WindowsXP,
            WindowsVista,
            Windows7
        };

        #endregion

        #region Static Methods

        /// <summary>
        /// Compares the NT kernel version against the minimum for the requested release: XP 5.1,
        /// Vista 6.0, Windows 7 6.1. For example, version 6.1 checked against WindowsVista gives
        /// 6.1 &gt;= 6.0, which is true.
        /// </summary>
        public static bool IsMinOs(OSVersion version)
        {
            switch (version)
            {
                case OSVersion.WindowsXP:
                    // The platform must be Win32NT, so the Win9x family returns false for every
                    // enum value.
                    return (Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version >= new Version("5.1"));
                case OSVersion.WindowsVista:
                    return (Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version >= new Version("6.0"));
                case OSVersion.Windows7:
                    return (Environment.OSVersion.Platform == PlatformID.Win32NT) && (Environment.OSVersion.Version >= new Version("6.1"));
                default:
                    // An integer cast to OSVersion that matches no member returns false.
                    return false;
            }
        }

        /// <summary>
        /// Operating System version
        /// </summary>
        public static void GetOperatingSystem()
        {
            // The result is only written to the console; nothing is returned.
            OperatingSystem os = Environment.OSVersion;

            switch (os.Platform)
            {
                case PlatformID.Win32Windows:
                    // The Win9x family is told apart by its minor version: 0, 10 or 90. Any other
                    // minor version prints nothing.
                    switch (os.Version.Minor)
                    {
                        case 0:
                            Console.WriteLine("Windows 95");
                            break;
                        case 10:
                            if (os.Version.Revision.ToString() == "2222A")
                                Console.WriteLine("Windows 98 Second Edition");
                            else
                                Console.WriteLine("Windows 98");
                            break;
                        case 90:
                            Console.WriteLine("Windows Me");
                            break;
                    }
                    break;
                case PlatformID.Win32NT:
                    // Only majors 3, 4 and 5 are named; major 6 and later match no case and print
                    // nothing.
                    switch (os.Version.Major)
                    {
                        case 3:
                            Console.WriteLine("Windows NT 3.51");
                            break;
                        case 4:
                            Console.WriteLine("Windows NT 4.0");
                            break;
                        case 5:
                            // Version 5.0 prints Windows 2000, and every other 5.x minor,
                            // including 5.2, prints Windows XP.
                            if (os.Version.Minor == 0)
                                Console.WriteLine("Windows 2000");
                            else
                                Console.WriteLine("Windows XP");
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Operating System architecture
        /// </summary>
        public static int getOSArchitecture()
        {
            // In a 32-bit process on 64-bit Windows this variable reads "x86", so the result
            // reflects the process rather than the machine.
            string pa = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE");
            // The first three characters are compared without case. A missing value or "x86" gives
            // 32; anything else, such as "AMD64", gives 64.
            return ((String.IsNullOrEmpty(pa) || String.Compare(pa, 0, "x86", 0, 3, true) == 0) ? 32 : 64);
        }

        /// <summary>
        /// Returns true if the client is Windows Server Versions
        /// </summary>
        /// <returns></returns>
        public static bool GetServerVersion()
        {
            try
            {
                RegistryKey key = Registry.LocalMachine;
                // Opened read-only. A missing key gives null and leads to the false branch.
                key = key.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion");
                if (key != null)
                {

                    // http://msdn.microsoft.com/en-us/library/ms724832.aspx
                    string str_windowsVersion = key.GetValue("CurrentBuildNumber").ToString();

                    // The listed builds and every build after 7601 (Windows 8 / Server 2012 and
                    // later) are checked; other builds return false, whatever the edition.
                    if (str_windowsVersion == "7600" || str_windowsVersion == "7601" || str_windowsVersion == "6000" || str_windowsVersion == "6001" || str_windowsVersion == "3790" || Convert.ToInt32(str_windowsVersion) > 7601)
                    {
                        // http://www.4sysops.com/archives/difference-between-os-client-and-server-edition-of-windows/
                        // this is a generic windows os

                        string str_installationType = key.GetValue("InstallationType", "Client").ToString();

                        // A missing value is read as client, so the product name decides.
                        if (!str_installationType.Contains("Client"))
                        {
                            // os is not a windows client os
                            return true;
                        }

                        // For example, "Windows Server 2008 R2 Standard" contains "Server" and
                        // returns true; a missing ProductName throws on ToString and ends in the
                        // catch.
                        string str_productName = key.GetValue("ProductName").ToString();

                        if (str_productName.Contains("Server"))
                        {
                            return true;
                        }

                    }
                    // The build matched, but neither the installation type nor the product name
                    // marked it as a server.
                    return false;

                }
                else
                {
                    // Without the CurrentVersion key there is nothing to check, so the OS is
                    // treated as a client.
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception gives false. This includes a missing CurrentBuildNumber, or a
                // build string that is not in the list and fails Convert.ToInt32.
                return false;
            }
        }

        #endregion
    }
}
