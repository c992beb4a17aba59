/*
 * Parses color strings with WPF's ColorConverter, which accepts forms such as named colors or
 * "#AARRGGBB", into a Color or a brush.
 */
using System;
using System.Windows.Media;
using JetBrains.Annotations;

namespace Fennetor.Ui.Localization.Helpers
{
	public static class StringToColorHelper
	{
		public static System.Windows.Media.Color ConvertToColorFromString([NotNull]string colorString)
		{
			try
			{
				object convertToColorFromString = ColorConverter.ConvertFromString(colorString);
				// Unparsable strings throw FormatException and map to Transparent, as does a null
				// result.
				return convertToColorFromString != null ? (System.Windows.Media.Color)convertToColorFromString : System.Windows.Media.Colors.Transparent;
			}
			catch (FormatException)
			{
				return System.Windows.Media.Colors.Transparent;
			}
		}

		private static Brush ConvertFromColor(System.Windows.Media.Color color)
		{
			// Each call creates a new brush.
			return new SolidColorBrush(color);
		}

		public static Brush ConvertToBrushFromString([NotNull]string colorString)
		{
			System.Windows.Media.Color color = ConvertToColorFromString(colorString);
			return ConvertFromColor(color);
		}
	}
}
