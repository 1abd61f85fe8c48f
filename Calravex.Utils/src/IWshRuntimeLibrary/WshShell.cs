using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary
{
    /// <summary>WshShell Interface of the Windows Script Host, declared locally like IWshShortcut.
    /// Only CreateShortcut is declared, so it is called late-bound through its DispId.</summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("41904400-BE18-11D3-A28B-00104BD35090")]
    public interface WshShell
    {
        /// <summary>CreateShortcut opens an existing link file or prepares a new one</summary>
        [DispId(1002)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object CreateShortcut([In][MarshalAs(UnmanagedType.BStr)] string PathLink);
    }
}
