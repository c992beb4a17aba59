/*
 * Converts a string, treated as an image name, to an ImageSource by delegating to a localization
 * converter that resolves names through ResourceManager.GetImageSource. Converting back is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Triage.Ui.Converters;

[ValueConversion(typeof(string), typeof(ImageSource))]
public class StringToImageSourceConverter : IValueConverter
{
    private static IValueConverter localizationConverter;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Built on the first conversion and kept in a static field, so all converter instances
        // share it.
        localizationConverter ??= new Fennetor.Ui.Localization.Converters.StringToImageSourceConverter
                                  {
                                      ImageResolver = name => Helpers.ResourceManager.GetImageSource(name)
                                  };

        return localizationConverter?.Convert(value, targetType, parameter, culture);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
