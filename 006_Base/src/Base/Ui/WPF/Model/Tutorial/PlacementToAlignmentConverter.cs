/*
 * Maps a tutorial popup placement and a BorderSide parameter to the alignment of an element along
 * that side. The Top and Bottom sides get a HorizontalAlignment and the Left and Right sides get a
 * VerticalAlignment. Both inputs are unboxed directly, so a null or wrong-typed value or parameter
 * throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

using Base.Ui.WPF.ViewModel.Enums;

namespace Base.Ui.WPF.Model.Tutorial;

public class PlacementToAlignmentConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var selectedSide = (BorderSide)parameter;
        var placement = (TutorialPopupPlacement)value;

        // The enum's zero value counts as centered, whichever member it is.
        if (placement == default(TutorialPopupPlacement))
        {
            return GetAlignment(selectedSide, HorizontalAlignment.Center, VerticalAlignment.Center);
        }

        switch (placement)
        {
            case TutorialPopupPlacement.TopCenter:
            case TutorialPopupPlacement.BottomCenter:
            case TutorialPopupPlacement.LeftCenter:
            case TutorialPopupPlacement.RightCenter:
                return GetAlignment(selectedSide, HorizontalAlignment.Center, VerticalAlignment.Center);
            case TutorialPopupPlacement.TopLeft:
            case TutorialPopupPlacement.BottomLeft:
            case TutorialPopupPlacement.LeftTop:
            case TutorialPopupPlacement.RightTop:
                return GetAlignment(selectedSide, HorizontalAlignment.Left, VerticalAlignment.Top);
            // Any placement not listed above, such as TopRight or LeftBottom, aligns to Right or
            // Bottom.
            default:
                return GetAlignment(selectedSide, HorizontalAlignment.Right, VerticalAlignment.Bottom);
        }
    }

    /// <summary>
    /// Example: TopLeft with side Top gives HorizontalAlignment.Left, and the same placement with
    /// side Left gives VerticalAlignment.Top.
    /// </summary>
    private static object GetAlignment(BorderSide selectedSide, HorizontalAlignment horizontalAlignment, VerticalAlignment verticalAlignment)
    {
        if (selectedSide is BorderSide.Top or BorderSide.Bottom)
        {
            return horizontalAlignment;
        }

        return verticalAlignment;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
