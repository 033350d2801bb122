/*
 * Native interop structure holding an icon handle, icon index, attribute flags, and display and
 * type names inlined as fixed 260- and 80-character strings.
 */
namespace MetadataEditor
{
    using System;
    using System.Runtime.InteropServices;

    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
}
