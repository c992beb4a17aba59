using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace EvidenceCenter.Ui.Helpers
{
    /// <summary>
    /// Reads the shell's icon for a file kind. Only the extension of the path counts: the file need
    /// not exist, so a placeholder name such as "dummy_name.pdf" gives the icon of PDF files.
    /// </summary>
    public static class IconReader
    {
        private const uint SHGFI_ICON = 0x000000100;
        private const uint SHGFI_LARGEICON = 0x000000000;
        private const uint SHGFI_SMALLICON = 0x000000001;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool DestroyIcon(IntPtr hIcon);

        /// <summary>
        /// The caller owns (and disposes) the icon returned; null when the shell has no icon for it.
        /// </summary>
        public static Icon GetFileIcon(string filePath, bool largeIcon)
        {
            var info = new SHFILEINFO();
            uint flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES | (largeIcon ? SHGFI_LARGEICON : SHGFI_SMALLICON);

            SHGetFileInfo(filePath, FILE_ATTRIBUTE_NORMAL, ref info, (uint)Marshal.SizeOf(info), flags);

            if (info.hIcon == IntPtr.Zero)
            {
                return null;
            }

            // The managed copy owns its own handle, so the shell's handle is freed here.
            var icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
            DestroyIcon(info.hIcon);
            return icon;
        }
    }
}
