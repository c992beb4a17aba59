using EvidenceCenter.Ui.Interface;

namespace EvidenceCenter.Launcher.Helpers
{
    /// <summary>
    /// Pass-through to the shared UI process helper, for the main program's callers of the
    /// launcher's helper.
    /// </summary>
    public static partial class ProcessStartHelper
    {
        public static void SendLogFileToSupport(IBrandManager brandManager)
        {
            Ui.WPF.ProcessStartHelper.SendLogFileToSupport(brandManager);
        }
    }
}
