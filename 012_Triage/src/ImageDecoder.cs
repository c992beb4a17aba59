using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// The picture loading of the reports: the provider that reads pictures, and the blur that hides
/// pictures marked as skin.
/// </summary>
internal static class ImageDecoder
{
	/// <summary>
	/// How much smaller the picture is drawn before it is drawn back at its size.
	/// </summary>
	private const int BlurFactor = 12;

	public static PictureProvider CreatePictureProvider()
	{
		return new PictureProvider();
	}

	/// <summary>
	/// A blurred copy of <paramref name="image"/>: drawn at a twelfth of its size and scaled back.
	/// </summary>
	public static Image Blur(Image image)
	{
		int smallWidth = System.Math.Max(image.Width / BlurFactor, 1);
		int smallHeight = System.Math.Max(image.Height / BlurFactor, 1);
		using (Bitmap small = new Bitmap(smallWidth, smallHeight))
		{
			using (Graphics graphics = Graphics.FromImage(small))
			{
				graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
				graphics.DrawImage(image, 0, 0, smallWidth, smallHeight);
			}
			Bitmap result = new Bitmap(image.Width, image.Height);
			using (Graphics graphics = Graphics.FromImage(result))
			{
				graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
				graphics.DrawImage(small, 0, 0, image.Width, image.Height);
			}
			return result;
		}
	}
}
