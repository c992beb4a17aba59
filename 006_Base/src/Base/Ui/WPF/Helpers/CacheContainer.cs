using EvidenceCenter.Ui.Interface;
using Fennetor.Core.Logging;

namespace Base.Ui.WPF.Helpers
{
    /// <summary>
    /// Shared services the window base reads without a container lookup. The log is the
    /// application log that EvidenceCenterGui hands out, the one the view data layer writes to.
    /// </summary>
    public static class CacheContainer
    {
        public static ILogger Logger => EvidenceCenterGui.Instance.Logger;
    }
}
