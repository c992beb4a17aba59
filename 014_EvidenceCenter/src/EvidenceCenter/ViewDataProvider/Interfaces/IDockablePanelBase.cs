/*
 * Basic state of a dockable panel: enabled, id, visible and a free tag.
 */
namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IDockablePanelBase
    {
        bool Enabled { get; set; }

        string Id { get; set; }

        bool Visible { get; set; }

        object Tag { get; set; }
    }
}
