/*
 * Dockable host that is itself a native viewer and wraps another one: SetContent puts in the
 * content viewer with a file name, and UpdateTab takes a file path.
 */
using EvidenceCenter.Forms.Controls.FileStructureViewers;

namespace EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers
{
    public interface IOpenFileHostViewModel : INativeViewer, IUiComponent, IDockableContentViewModel
    {
        void SetContent(INativeViewer content, string fileName);

        INativeViewer NativeViewer { get; }

        void UpdateTab(string filePath);
    }
}
