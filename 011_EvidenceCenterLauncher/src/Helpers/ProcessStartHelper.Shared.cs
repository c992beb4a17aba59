using EvidenceCenter.Ui.Interface;

namespace EvidenceCenter.Launcher.Helpers
{
    /// <summary>
    /// Thin pass-throughs to the shared UI process helper, kept so launcher code calls one local
    /// type.
    /// </summary>
    public static partial class ProcessStartHelper
    {
        public static void SelectFileInExplorer(string filePath)
        {
            Ui.WPF.ProcessStartHelper.SelectFileInExplorer(filePath);
        }

        public static void SendLogFileToSupport(IBrandManager brandManager)
        {
            Ui.WPF.ProcessStartHelper.SendLogFileToSupport(brandManager);
        }
    }
}
