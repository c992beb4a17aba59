/*
 * Dockable artifacts panel with an item list and UI settings that exposes its tree view model, its
 * item properties view model and the case view manager.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.Tree;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement
{
    public interface IBaseArtifactsPanelViewModel : IPanelWithItemList, IDockableContentViewModel, IViewModelWithUiSettings
    {
        IBaseTreeViewModel TreeViewModel { get; }
        IItemPropertiesViewModel ItemPropertiesViewModel { get; }
        ICaseViewManager CaseViewManager { get; }
    }
}
