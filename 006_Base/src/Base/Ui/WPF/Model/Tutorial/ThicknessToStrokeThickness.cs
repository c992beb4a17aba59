/*
 * Returns the thickness of the border side named by the parameter. A value that is not a
 * Thickness, or a parameter that is not a BorderSide, gives 0. The static lookup is shared with
 * BorderThicknessToInnerPolygonTransform, so any change here also changes that converter's
 * offsets.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Base.Ui.WPF.Model.Tutorial;

public class ThicknessToStrokeThickness : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not Thickness)
        {
            return 0;
        }

        if (parameter is not BorderSide)
        {
            return 0;
        }

        var thickness = (Thickness)value;

        return GetThicknessForSide((BorderSide)parameter, thickness);
    }

    /// <summary>
    /// Example: Bottom with Thickness(1, 2, 3, 4) returns 4. An integer cast to BorderSide outside
    /// the four sides throws NotImplementedException.
    /// </summary>
    internal static double GetThicknessForSide(BorderSide borderSide, Thickness thickness)
    {
        switch (borderSide)
        {
            case BorderSide.Left:
                return thickness.Left;
            case BorderSide.Top:
                return thickness.Top;
            case BorderSide.Bottom:
                return thickness.Bottom;
            case BorderSide.Right:
                return thickness.Right;
            default:
                throw new NotImplementedException($"Case for state '{borderSide}' is not implemeted.");
        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
