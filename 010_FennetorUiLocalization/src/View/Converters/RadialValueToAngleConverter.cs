/*
 * Turns three bound numbers, in the order minimum, maximum and value, into an angle in degrees for
 * a circular indicator. Values at the range ends are kept just inside 0 and 360.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Fennetor.Ui.Localization.View.Converters
{
    [ValueConversion(typeof(int), typeof(double))]
    public class RadialValueToAngleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var min = 0.0;
            var max = 0.0;
            var val = 0.0;
            try
            {
                min = System.Convert.ToDouble(values[0]);
                max = System.Convert.ToDouble(values[1]);
                val = System.Convert.ToDouble(values[2]);
            }
            catch (Exception)
            {
                // A missing or unconvertible input, such as a short array, gives the near-zero
                // angle instead of throwing.
                return 0.00001;
            }
            var range = Math.Abs(max - min);

            if (val == min) return 0.00001;
            // The value test comes before the zero-range test, so min = max = val returns the
            // near-zero angle.
            if (val == max) return 359.99999;
            if (range == 0) return 0.00001;

            // Example: min 0, max 200, val 50 gives 50 / 200 * 360 = 90 degrees.
            return ((val - min) / range) * 360;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

}
