using System.Runtime.InteropServices;
using System;
using System.Reflection;

namespace IWshRuntimeLibrary
{
	/// <summary>
	/// TypeIdentifier marks an embedded interop type, which is matched to the Windows Script Host
	/// shortcut interface by this GUID, so the GUID must stay as it is.
	/// It lists only the members the setup calls, so it is declared as a dispinterface: calls go
	/// through IDispatch by DispId, not through vtable slots.
	/// </summary>
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	[ComImport, TypeIdentifier, DefaultMember("FullName"), Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
	public interface IWshShortcut
	{
		// Methods
		[DispId(2001)]
		void Save();

		// Properties
		string Description { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1001)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1001)] set; }
		/// <summary>
		/// Calls are dispatched by DispId, so these numbers must match the COM interface; member
		/// order in this declaration does not select them.
		/// </summary>
		string IconLocation { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1003)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1003)] set; }
		/// <summary>
		/// Only a setter is declared, so the relative path can be assigned but not read back.
		/// </summary>
		string RelativePath { [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1004)] set; }
		string TargetPath { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1005)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1005)] set; }
		string WorkingDirectory { [return: MarshalAs(UnmanagedType.BStr)] [DispId(1007)] get; [param: In] [param: MarshalAs(UnmanagedType.BStr)] [DispId(1007)] set; }
	}
}
