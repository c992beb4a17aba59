namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers
{
    /// <summary>
    /// A selection made in a native viewer (hex, SQLite, registry, plist), handed back to a viewer to show it again.
    /// </summary>
    public interface IViewerSelection
    {
    }
}
