using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Fennetor.Ui.Localization.Converters
{
    /// <summary>
    /// One-way converter from an image name to the image its resolver gives; anything but a
    /// non-empty name gives no image.
    /// </summary>
    [ValueConversion(typeof(string), typeof(ImageSource))]
    public class StringToImageSourceConverter : IValueConverter
    {
        public Func<string, ImageSource> ImageResolver { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is string name) || string.IsNullOrEmpty(name))
            {
                return null;
            }

            return ImageResolver?.Invoke(name);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
