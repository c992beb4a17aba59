namespace Base_Local_Ui_WPF_Library
{
    /// <summary>
    /// File extensions (without the dot) whose system icons IcoAndImageResources.LoadExtensionsIcons
    /// reads into the icon dictionary at start, grouped as the loader walks them.
    /// </summary>
    public static class ResIcoLibrary
    {
        /// <summary>
        /// Windows' own file kinds: programs, libraries, shortcuts, scripts and settings files.
        /// </summary>
        public static readonly string[] cWindowsFileIconExtensions =
        {
            "exe", "dll", "sys", "lnk", "url", "bat", "cmd", "msi", "ini", "inf", "reg", "log"
        };

        public static readonly string[] cArchiveExtensions =
        {
            "zip", "rar", "7z", "tar", "gz", "bz2", "cab", "iso"
        };

        /// <summary>
        /// Documents, pictures, sound and video that most cases hold.
        /// </summary>
        public static readonly string[] cPopularExtensions =
        {
            "txt", "pdf", "doc", "docx", "xls", "xlsx", "ppt", "pptx", "rtf", "htm", "html", "xml",
            "jpg", "jpeg", "png", "gif", "bmp", "mp3", "wav", "mp4", "avi", "mov"
        };

        /// <summary>
        /// Rarer kinds that still have an icon of their own on most systems.
        /// </summary>
        public static readonly string[] cExoticExtensions =
        {
            "odt", "ods", "odp", "eml", "msg", "pst", "db", "sqlite", "plist", "vcf", "ics", "torrent"
        };
    }
}
