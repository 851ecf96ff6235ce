/*
 * Reads MajorVersion and MinorVersion from the local machine's Software\Microsoft\InetStp registry
 * key, opened read-only, and returns them as a Version; a missing key or value yields 0.0.
 */
using System;
using Microsoft.Win32;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    public class MBSIIS7Helper
    {
        public Version GetIisVersion()
        {
            using (RegistryKey componentsKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\InetStp", false))
            {
                if (componentsKey != null)
                {
                    // The -1 default stands for an absent value, and both values must be present.
                    int majorVersion = (int)componentsKey.GetValue("MajorVersion", -1);
                    int minorVersion = (int)componentsKey.GetValue("MinorVersion", -1);

                    if (majorVersion != -1 && minorVersion != -1)
                    {
                        return new Version(majorVersion, minorVersion);
                    }
                }
            }

            return new Version(0, 0);
        }
    }
}
