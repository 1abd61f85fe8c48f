using System.Reflection;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    /// <summary>IWshShortcut Interface</summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("FullName")]
    [Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B")]
    [TypeIdentifier]
    public interface IWshShortcut
    {
        /// <summary>FullName Property - the actual name (read-only)</summary>
        [DispId(0)]
        string FullName
        {
            // DispIds must match the WshShortcut type library: only some members are declared,
            // so they are called late-bound through their DispIds, not by their vtable slots.
            // TypeIdentifier lets this local copy stand in for the COM interop type by its Guid.
            [return: MarshalAs(UnmanagedType.BStr)]
            [DispId(0)]
            get;
        }

        /// <summary>Arguments Property</summary>
        [DispId(1000)]
        string Arguments
        {
            [DispId(1000)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1000)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1001)]
        string Description
        {
            [DispId(1001)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1001)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1003)]
        string IconLocation
        {
            [DispId(1003)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1003)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1005)]
        string TargetPath
        {
            [DispId(1005)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1005)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(1007)]
        string WorkingDirectory
        {
            [DispId(1007)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1007)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Changes to the properties reach the .lnk file only after Save is called.
        /// </summary>
        [DispId(2001)]
        void Save();
    }
}
