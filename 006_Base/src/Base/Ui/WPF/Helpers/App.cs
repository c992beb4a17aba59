using Fennetor.Core.Analyzers;
using Fennetor.Core.Logging;

namespace Base.Ui.WPF.Helpers
{
    /// <summary>
    /// What the WPF base reads from the running application: its logger and its settings, the
    /// analysis settings the program's start assigns (AppServices.AnalysisSettings) before the user
    /// interface and its container exist.
    /// </summary>
    public static class App
    {
        public static IBasicLogger GetLogger()
        {
            return LogProvider.GetLogger();
        }

        public static IAnalysisSettings Settings => AppServices.AnalysisSettings;
    }
}
