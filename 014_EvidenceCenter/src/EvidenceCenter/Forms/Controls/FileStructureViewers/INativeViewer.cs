/*
 * A viewer for one native file structure, hosted in a dockable panel until it is closed. It opens
 * a file either by path or from item properties, with an optional selection. It reports its view
 * type, name and open-file filter, supports find and find-next, and returns its current selection.
 */
using System;
using EvidenceCenter.Ui.Controller;
using EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers;
using EvidenceCenter.Forms.MainForm.Controller;

namespace EvidenceCenter.Forms.Controls.FileStructureViewers
{
  public interface INativeViewer : IMessageHandlingView
  {
    Guid InstanceGuid { get; }
    void OpenFile(string filePath);
    void OpenProperties(IItemProperties properties, IViewerSelection selection = null);
    ViewType ViewerType { get; }
    string ViewerName { get; }
    string OpenFileFilter { get; }
    void Close();
    IDockablePanel Panel { get; set; }
    void Find();
    void FindNext();
    IViewerSelection GetCurrentSelection();
  }
}
