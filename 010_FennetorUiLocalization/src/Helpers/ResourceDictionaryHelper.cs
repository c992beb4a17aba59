/*
 * Looks up application resources and converts WPF colors, fonts and preset names into
 * System.Drawing values and resource paths.
 */
using System.Windows;
using System.Windows.Media;
using JetBrains.Annotations;
using Application = System.Windows.Application;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using FontFamily = System.Windows.Media.FontFamily;
using Point = System.Drawing.Point;

namespace Fennetor.Ui.Localization.Helpers
{
	public static class ResourceDictionaryHelper
	{
		private const string Preset = @"DesignPresets/";

		public static T GetResource<T>([NotNull]string key)
		{
			// Any failure, such as a missing key, a failed cast or no current application, yields
			// default(T) instead of an exception.
			try
			{
				return (T)Application.Current.FindResource(key);
			}
			catch
			{
				return default;
			}
		}

		public static Color GetColorFromResources([NotNull]string name)
		{
			// A missing color comes back as the default WPF Color with all channels zero, which is
			// transparent black.
			var wpfColor = GetResource<System.Windows.Media.Color>(name);
			var defaultColor = Color.FromArgb(wpfColor.A, wpfColor.R, wpfColor.G, wpfColor.B);
			return defaultColor;
		}

		private static float FontSizeToPoints(double wpfFontSize)
		{
			// WPF sizes are in 1/96 inch and points are 1/72 inch, so 16 becomes 12 points.
			return (float) (wpfFontSize * 72.0 / 96.0);
		}

		public static Font GetFontFromResources([NotNull]string fontFamilyResourceName, [NotNull]string fontSizeResourceName)
		{
			FontFamily fontFamily = GetResource<FontFamily>(fontFamilyResourceName);
			double fontSize = GetResource<double>(fontSizeResourceName);
			Font defaultFont = new Font(new System.Drawing.FontFamily(fontFamily.Source), FontSizeToPoints(fontSize), System.Drawing.GraphicsUnit.Point);
			return defaultFont;
		}

		[NotNull]
		public static string GetAllPresetResources(ColorPreset preset)
		{
			// The enum's name forms the file name; for example, Dark gives
			// "DesignPresets/Dark.xaml".
			return Preset + preset + ".xaml";
		}
	}
}
