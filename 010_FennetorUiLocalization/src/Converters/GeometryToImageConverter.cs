/*
 * Looks up a Geometry resource by the bound name and returns a square Image that draws it with the
 * "BaseButtonsBrush" resource and sizes it by "TinyPathHeight". A non-string value, a missing
 * geometry or Geometry.Empty gives null.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Fennetor.Ui.Localization.Helpers;

namespace Fennetor.Ui.Localization.Converters
{
	[ValueConversion(typeof(string), typeof(Image))]
	public class GeometryToImageConverter: IValueConverter
	{
		/// <summary>
		/// Both values are looked up on every access, so each conversion uses the resources current
		/// at that moment.
		/// </summary>
		private static Brush Brush => ResourceDictionaryHelper.GetResource<Brush>("BaseButtonsBrush");
		private static double Size => ResourceDictionaryHelper.GetResource<double>("TinyPathHeight");

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is not string resourceName)
				return null;

			var geometry = ResourceDictionaryHelper.GetResource<Geometry>(resourceName);

			if (geometry == null || geometry == Geometry.Empty)
				return null;

			var drawing = new DrawingImage(new GeometryDrawing(Brush, null, geometry));

			return new Image
			{
				Source = drawing,
				Width = Size,
				Height = Size
			};
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
