/*
 * Turns a border Thickness and a BorderSide parameter into a signed offset: the chosen side's
 * thickness, positive for Left and Top and negative for Right and Bottom. Wrong-typed inputs give
 * 0.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Base.Ui.WPF.Model.Tutorial;

public class BorderThicknessToInnerPolygonTransform : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (parameter is not BorderSide)
        {
            return 0;
        }

        if (value is not Thickness)
        {
            return 0;
        }

        var thickness = (Thickness)value;
        var selectedSide = (BorderSide)parameter;

        var thicknessForSide = ThicknessToStrokeThickness.GetThicknessForSide(selectedSide, thickness);

        // Example: Right 3 yields -3, while Left 3 yields 3.
        if (selectedSide is BorderSide.Right or BorderSide.Bottom)
        {
            thicknessForSide *= -1;
        }

        return thicknessForSide;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
