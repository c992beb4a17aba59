/*
 * Turns a bound string into a WPF Color through StringToColorHelper, and gives Transparent for
 * null, empty or non-string input unless random colours are switched on.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Fennetor.Ui.Localization.Converters
{
    [ValueConversion(typeof(string), typeof(Color))]
    public class StringToColorConverter : IValueConverter
    {
        /// <summary>
        /// When true, input that is not a non-empty string gets a random opaque colour instead of
        /// Transparent, and each conversion draws a new one.
        /// </summary>
        public bool ShowRandomColorOnNull { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var color = Colors.Transparent;

            var colorStr = value as string;
            if (!string.IsNullOrEmpty(colorStr))
            {
                color = Helpers.StringToColorHelper.ConvertToColorFromString(colorStr);
            }
            else if (ShowRandomColorOnNull)
            {
                var random = new Random();
                // The upper bound of Next(0, 256) is excluded, so each channel covers the full
                // byte range 0 to 255.
                color = Color.FromRgb((byte)random.Next(0, 256), (byte)random.Next(0, 256), (byte)random.Next(0, 256));
            }

            return color;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
