using Fennetor.Core.Logging;

namespace Base.Ui.WPF.Helpers
{
    /// <summary>
    /// The logger of the WPF base: one console logger for the whole process.
    /// </summary>
    public static class LogProvider
    {
        private static readonly IBasicLogger Logger = new ConsoleLogger2();

        public static IBasicLogger GetLogger()
        {
            return Logger;
        }
    }
}
