/*
 * Reports whether a bound element is cut short. It measures the element with unlimited space to
 * get the width its content wants, and returns Visible only when the laid-out width is smaller;
 * otherwise it returns Collapsed.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Fennetor.Resources.Converters
{
    /// <summary>
    ///     Meant to convert actual and desired widths of the FrameworkElement to <b>Visibility.Visible</b> value 
    /// </summary>
    public class TrimmedTextBlockVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// For example, an ActualWidth of 80 and a desired width of 120 give Visible. A null value
        /// gives Collapsed, and a value that isn't a FrameworkElement throws on the cast.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return Visibility.Collapsed;

            ((FrameworkElement)value).Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

            if (((FrameworkElement)value).ActualWidth < ((FrameworkElement)value).DesiredSize.Width)
                return Visibility.Visible;

            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
