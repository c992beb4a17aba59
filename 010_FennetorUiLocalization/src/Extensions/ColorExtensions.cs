/*
 * Packs a WPF Color into one int as bytes A, R, G, B from high to low, and unpacks it. For
 * example, A=255 gives a negative int.
 */
using System.Windows.Media;
using JetBrains.Annotations;

namespace Fennetor.Ui.Localization.Extensions
{
	public static class ColorExtensions
	{
		public static int ToArgb([NotNull]this Color color)
		{
			return (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
		}

		public static Color FromArgb(this int argb)
		{
			return Color.FromArgb((byte)(argb >> 24), (byte)(argb >> 16), (byte)(argb >> 8), (byte)argb);
		}
	}
}
