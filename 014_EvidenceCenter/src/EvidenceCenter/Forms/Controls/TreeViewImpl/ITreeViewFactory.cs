/*
 * Builds case tree nodes, with empty text and no parent by default. It also tells datasource nodes
 * apart and produces tooltips for case explorer items.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace EvidenceCenter.Forms.Controls.TreeViewImpl
{
  public interface ITreeViewFactory
  {
    bool IsDatasourceNode(ICaseTreeNode node);

    IHierarchyProvider CreateNode(string text = "", IHierarchyProvider parentNode = null);

    string GetToolTipFromItem(global::CaseExplorerItem item);
  }
}
