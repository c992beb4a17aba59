/*
 * Turns a border Thickness and a BorderSide parameter into the margin of the tutorial pointer
 * container. It takes the chosen side's thickness, adds a fixed popup margin, and puts the sum on
 * the two edges that run across that side. A value that is not a Thickness, or a parameter that is
 * not a BorderSide, yields a zero Thickness. ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Base.Ui.WPF.Model.Tutorial;

public class BorderThicknessToContainerMarginConverter : IValueConverter
{
    /// <summary>
    /// Margin between highlighted element and pointer in Tutorial DialogHost's
    /// </summary>
    private const int TutorialPopupMargin = 10;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not Thickness)
        {
            return new Thickness(0);
        }

        if (parameter is not BorderSide)
        {
            return new Thickness(0);
        }

        var thickness = (Thickness)value;
        var borderSide = (BorderSide)parameter;

        var thicknessForSide = GetThicknessForSide(borderSide, thickness);

        // Example: a Thickness with Left 2 and parameter Left gives 10 + 2 = 12.
        var margin = TutorialPopupMargin + thicknessForSide;

        // Left and Right sides get the margin on top and bottom, and Top and Bottom sides get it
        // on left and right, so Left 2 becomes Thickness(0, 12, 0, 12).
        return borderSide switch
        {
            BorderSide.Left => new Thickness(0, margin, 0, margin),
            BorderSide.Top => new Thickness(margin, 0, margin, 0),
            BorderSide.Right => new Thickness(0, margin, 0, margin),
            BorderSide.Bottom => new Thickness(margin, 0, margin, 0),
            _ => throw new NotImplementedException($"Case for state '{borderSide}' is not implemeted.")
        };
    }

    /// <summary>
    /// Reads the Thickness component that matches the side and throws NotImplementedException for
    /// any value outside the four named sides.
    /// </summary>
    internal static double GetThicknessForSide(BorderSide borderSide, Thickness thickness)
    {
        return borderSide switch
        {
            BorderSide.Left => thickness.Left,
            BorderSide.Top => thickness.Top,
            BorderSide.Bottom => thickness.Bottom,
            BorderSide.Right => thickness.Right,
            _ => throw new NotImplementedException($"Case for state '{borderSide}' is not implemeted.")
        };
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
