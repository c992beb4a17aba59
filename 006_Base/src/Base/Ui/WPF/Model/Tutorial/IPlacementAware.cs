/*
 * Exposes the requested and actual tutorial popup placement and whether the info popup is visible.
 */
using Base.Ui.WPF.ViewModel.Enums;

namespace Base.Ui.WPF.Model.Tutorial
{
    public interface IPlacementAware
    {
        TutorialPopupPlacement Placement { get; set; }
        TutorialPopupPlacement ActualPlacement { get; set; }
        bool IsInfoPopupVisible { get; set; }
    }
}
