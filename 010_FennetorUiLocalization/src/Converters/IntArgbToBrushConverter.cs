/*
 * Converts a packed ARGB integer, given as an int or as a decimal string, into a SolidColorBrush.
 * Back conversion returns the integer for a brush's color. An unparsable or other value gives a
 * transparent brush, and ConvertBack returns 0 for a non-brush.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Fennetor.Ui.Localization.Extensions;

namespace Fennetor.Ui.Localization.Converters
{
	public class IntArgbToBrushConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var color = Colors.Transparent;

			if (value is string s && int.TryParse(s, out int argb)) 
				color = argb.FromArgb();

			if (value is int i)
				color = i.FromArgb();
				
			return new SolidColorBrush(color);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
			value is not SolidColorBrush sb ? 0 : sb.Color.ToArgb();
	}
}
