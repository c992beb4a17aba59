using EvidenceCenter.Ui.Controller;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IDockableContentViewModel
    {
        string TabText { get; }

        string PanelId { get; }

        bool InitialVisible { get; }

        bool PinnedTab { get; }

        ViewType PanelType { get; }
    }
}
