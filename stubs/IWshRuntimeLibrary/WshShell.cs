// Stand-in for the WshShell class of IWshRuntimeLibrary, the COM interop library of the Windows Script
// Host Object Model (wshom.ocx), which no package registry serves; the setup uses it for its desktop
// shortcuts. Windows Script Host is the host program: the stand-in creates its "WScript.Shell" object
// by late binding, and CreateShortcut hands back the shortcut object, which the setup casts to its own
// IWshShortcut interface (025 IWshRuntimeLibrary/IWshShortcut.cs). Only the members that the project calls.
using System;
using System.Reflection;

namespace IWshRuntimeLibrary
{
    public class WshShell
    {
        private readonly object _shell;

        public WshShell()
        {
            _shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell", true));
        }

        /// <summary>
        /// The shortcut file is written only when Save is called on the returned object.
        /// </summary>
        public object CreateShortcut(string PathLink)
        {
            return _shell.GetType().InvokeMember("CreateShortcut", BindingFlags.InvokeMethod, null, _shell, new object[] { PathLink });
        }
    }
}
