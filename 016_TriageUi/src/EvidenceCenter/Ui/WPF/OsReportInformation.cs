using System;

namespace EvidenceCenter.Ui.WPF
{
    /// <summary>
    /// Folders of the user the program runs as.
    /// </summary>
    public static class OsReportInformation
    {
        /// <summary>
        /// The user's home folder, e.g. C:\Users\name.
        /// </summary>
        public static string GetUserSpecificHomePath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        }
    }
}
