using Base.Ui.WPF.Helpers;
using Fennetor.Core.Logging;

namespace EvidenceCenter.ViewDataProvider.Resources
{
    /// <summary>
    /// Logger used while the WPF application instance is set up; the WPF base logger.
    /// </summary>
    public static class ApplicationInstanceLogger
    {
        public static IBasicLogger Instance => LogProvider.GetLogger();
    }
}
