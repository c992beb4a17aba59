/*
 * Builds a Thickness from four bound values in left, top, right, bottom order, each scaled by an
 * integer parameter (1 when absent). Any null or unset value gives a zero Thickness. For example,
 * values 1, 2, 3, 4 with parameter "2" give 2, 4, 6, 8.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Fennetor.Ui.Localization.Converters
{
	public class SidesCollectionToThicknessConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if (values.Any(val => val == null || val == DependencyProperty.UnsetValue))
				return default(Thickness);

			int multiplier = 1;

			if (parameter != null)
				multiplier = System.Convert.ToInt32(parameter);

			return new Thickness(System.Convert.ToDouble(values[0]) * multiplier, System.Convert.ToDouble(values[1]) * multiplier,
				System.Convert.ToDouble(values[2]) * multiplier, System.Convert.ToDouble(values[3]) * multiplier);
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
