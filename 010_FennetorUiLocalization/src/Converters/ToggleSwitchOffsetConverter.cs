/*
 * Turns a toggle switch's width into a horizontal offset for its thumb, negated when IsReversed is
 * set.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Fennetor.Ui.Localization.Converters
{
    public class ToggleSwitchOffsetConverter : IValueConverter
    {
        public bool IsReversed { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var wSize = (double)value;
            // The value must be a boxed double or the cast throws; a width of 60 gives 60 / 2 - 10
            // = 20, or -20 when reversed, and any width up to 20 gives 0.
            return wSize > 20
                       ? IsReversed
                             ? -(wSize / 2 - 10)
                             : wSize / 2 - 10
                       : 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
