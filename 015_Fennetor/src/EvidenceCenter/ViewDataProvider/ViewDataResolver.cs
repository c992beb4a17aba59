using EvidenceCenter.Ui.Interface;

namespace EvidenceCenter.ViewDataProvider
{
    /// <summary>
    /// Short access to the shared UI service registry for the helpers that import it statically.
    /// </summary>
    public static class ViewDataResolver
    {
        public static EvidenceCenterGui Gui => EvidenceCenterGui.Instance;
    }
}
