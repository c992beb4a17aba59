/*
 * Contract for positioning, showing and hiding a tutorial step's info popup beside elements, and
 * for leaving the tutorial.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Base.Ui.WPF.Model.Tutorial
{
    public interface ITutorialPanelNavigator
    {
        void MoveInfoPopupTo(VisualElement element, bool centerPanel);
        void SetPanel(IPlacementAware viewModel);
        void ShowStepInfoPopup();
        void HideStepInfoPopup();
        void Exit();
        void UpdatePopupPosition(Popup popup);

        /// <summary>
        /// Matches WPF's CustomPopupPlacementCallback signature, so it can be assigned to a Popup
        /// for custom placement.
        /// </summary>
        CustomPopupPlacement[] CustomPopupPlacementCallback(Size popupSize, Size targetSize, Point offset);
    }
}
