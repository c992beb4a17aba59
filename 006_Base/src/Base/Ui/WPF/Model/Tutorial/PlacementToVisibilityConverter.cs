/*
 * Decides which popup border side is visible for a tutorial placement. It shows only the side
 * opposite the placement group: Bottom placements show Top, Top placements show Bottom, Left
 * placements show Right, and Right placements show Left. All other sides are Collapsed. A null or
 * wrong-typed input throws on the unboxing casts.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Base.Ui.WPF.ViewModel.Enums;

namespace Base.Ui.WPF.Model.Tutorial;

public class PlacementToVisibilityConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var selectedSide = (BorderSide)parameter;
        var placement = (TutorialPopupPlacement)value;

        // Example: BottomLeft with parameter Top returns Visible, and BottomLeft with parameter
        // Left returns Collapsed.
        switch (placement)
        {
            case TutorialPopupPlacement.BottomCenter:
            case TutorialPopupPlacement.BottomLeft:
            case TutorialPopupPlacement.BottomRight:
                return selectedSide == BorderSide.Top
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            case TutorialPopupPlacement.TopCenter:
            case TutorialPopupPlacement.TopLeft:
            case TutorialPopupPlacement.TopRight:
                return selectedSide == BorderSide.Bottom
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            case TutorialPopupPlacement.LeftBottom:
            case TutorialPopupPlacement.LeftCenter:
            case TutorialPopupPlacement.LeftTop:
                return selectedSide == BorderSide.Right
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            case TutorialPopupPlacement.RightBottom:
            case TutorialPopupPlacement.RightCenter:
            case TutorialPopupPlacement.RightTop:
                return selectedSide == BorderSide.Left
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            // A placement outside the four groups, including an undefined enum value, collapses
            // every side.
            default:
                return Visibility.Collapsed;
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
