using Fennetor.Core.Logging;

namespace Base.Ui.WPF.Helpers
{
    /// <summary>
    /// The same logger as LogProvider, as a property.
    /// </summary>
    public static class LoggingHelper
    {
        public static IBasicLogger Logger => LogProvider.GetLogger();
    }
}
