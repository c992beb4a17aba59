/*
 * Scores an image from 0 to 1 by how much of it looks like skin. The image is first shrunk to a
 * thumbnail. Analyze then measures four things in order and stops as soon as one of them already
 * settles the score: the fraction of skin-tone pixels, the number of large skin regions, the
 * average colour spread across those regions, and the fraction of flat 3x3 blocks in a
 * contrast-stretched skin image. MeasureScore turns these measures into the score.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

public class ImageScorer
{
	private const int ChannelMin = 0;
	private const int ChannelMax = 255;
	private const int ThumbnailSize = 100;
	/// <summary>
	/// Share of the thumbnail area a region must exceed to count toward Scale; for a 100x100
	/// thumbnail that is 300 pixels.
	/// </summary>
	private const decimal RegionFraction = 0.03m;
	private static readonly int BlockStep = (int)Math.Round(3.00m);
	private const decimal MinCoverage = 0.1m;
	private const decimal CoverageThreshold = 0.3m;
	private const decimal SmoothPenalty = 0.5m;
	private const decimal NoScore = 0m;
	private const decimal LowScore = 0.1m;
	private const int MaxRegions = 3;
	private const decimal MinDeviation = 25m;
	private const decimal SmoothFraction = 0.05m;
	private const decimal CoverageBonus = 0.5m;

	/// <summary>
	/// The checks run in the same order as Analyze's early exits, so a measure Analyze skipped is
	/// never read. Above all thresholds, a coverage of 0.6 scores 0.6+0.5-0.3=0.8, and 0.9 is
	/// capped at 1. When the smooth fraction is under 0.05, a coverage of 0.6 gives 0.3 instead.
	/// </summary>
	public decimal MeasureScore(Image image)
	{
		PriceQuote quote = Analyze(image);
		if (quote.Low() < MinCoverage)
		{
			return NoScore;
		}
		if (quote.Low() < CoverageThreshold)
		{
			return LowScore;
		}
		if (quote.Scale() > MaxRegions)
		{
			return LowScore;
		}
		if (quote.Step() < MinDeviation)
		{
			return LowScore;
		}
		if (quote.High() < SmoothFraction)
		{
			return quote.Low() * SmoothPenalty;
		}
		return Math.Min(decimal.One, quote.Low() + CoverageBonus - CoverageThreshold);
	}

	private static PriceQuote Analyze(Image image)
	{
		PriceQuote quote = default(PriceQuote);
		using (Bitmap thumbnail = (Bitmap)CreateThumbnail(image))
		{
			int width = thumbnail.Width;
			int height = thumbnail.Height;
			decimal area = (decimal)(width * height);
			int low;
			int high;
			GetSkinChannelRange(thumbnail, out low, out high);
			bool[,] mask;
			// StretchSkin overwrites pixels, so it gets a clone; the untouched thumbnail is still
			// needed for ChannelDeviation to read the original colours.
			using (Bitmap stretched = StretchSkin((Bitmap)thumbnail.Clone(), ref low, ref high, out mask))
			{
				quote.SetLow((decimal)CountSet(mask) / area);
				if (quote.Low() < CoverageThreshold)
				{
					return quote;
				}

				// Every region returned here feeds the deviation below, not only those counted as
				// larger than countLimit.
				List<List<Point>> regions = RegionFinder.FindRegions(mask);
				decimal countLimit = area * RegionFraction;
				quote.SetScale(regions.Count(region => (decimal)region.Count > countLimit));
				if (quote.Scale() > MaxRegions)
				{
					return quote;
				}

				double red = ChannelDeviation(thumbnail, regions, ColorChannel.Red);
				double green = ChannelDeviation(thumbnail, regions, ColorChannel.Green);
				double blue = ChannelDeviation(thumbnail, regions, ColorChannel.Blue);
				quote.SetStep((decimal)(red + green + blue) / 3m);
				if (quote.Step() < MinDeviation)
				{
					return quote;
				}

				// FindSmoothBlocks paints cleared blocks transparent, so it works on a copy.
				using (Bitmap copy = (Bitmap)stretched.Clone())
				{
					bool[,] smooth = FindSmoothBlocks(copy);
					quote.SetHigh((decimal)CountSet(smooth) / area);
				}
			}
		}
		return quote;
	}

	/// <summary>
	/// Sample standard deviation of one channel over the pixels of all regions pooled together. For
	/// values 10, 20 and 30 the mean is 20 and the squared differences sum to 200; 200/2=100, so
	/// the result is 10.
	/// </summary>
	private static double ChannelDeviation(Bitmap bitmap, List<List<Point>> regions, ColorChannel channel)
	{
		int count = regions.Sum(region => region.Count);
		decimal total = regions.Aggregate(decimal.Zero,
			(sum, region) => sum + (decimal)region.Sum(point => (int)GetChannel(bitmap, point.X, point.Y, channel)));
		decimal mean = total / (decimal)count;
		decimal squares = regions.Sum(region => region.Sum(point =>
		{
			decimal difference = (decimal)GetChannel(bitmap, point.X, point.Y, channel) - mean;
			return difference * difference;
		}));
		return Math.Sqrt((double)(squares / (decimal)(count - 1)));
	}

	private static byte GetChannel(Bitmap bitmap, int x, int y, ColorChannel channel)
	{
		switch (channel)
		{
			case ColorChannel.Green:
				return bitmap.GetPixel(x, y).G;
			case ColorChannel.Red:
				return bitmap.GetPixel(x, y).R;
			case ColorChannel.Blue:
				return bitmap.GetPixel(x, y).B;
			default:
				return 0;
		}
	}

	private static void InvertMask(bool[,] mask)
	{
		for (int x = 0; x < mask.GetLength(0); x++)
		{
			for (int y = 0; y < mask.GetLength(1); y++)
			{
				mask[x, y] = !mask[x, y];
			}
		}
	}

	private static int CountSet(bool[,] mask)
	{
		int count = 0;
		for (int x = 0; x < mask.GetLength(0); x++)
		{
			for (int y = 0; y < mask.GetLength(1); y++)
			{
				if (mask[x, y])
				{
					count++;
				}
			}
		}
		return count;
	}

	/// <summary>
	/// Returns the smallest and largest value of any channel over skin-tone pixels only. With no
	/// skin pixel, high stays 0 and low stays 255.
	/// </summary>
	private static void GetSkinChannelRange(Bitmap bitmap, out int low, out int high)
	{
		int maxRed = ChannelMin;
		int maxGreen = ChannelMin;
		int maxBlue = ChannelMin;
		int minRed = ChannelMax;
		int minGreen = ChannelMax;
		int minBlue = ChannelMax;
		for (int x = 0; x < bitmap.Width; x++)
		{
			for (int y = 0; y < bitmap.Height; y++)
			{
				Color color = bitmap.GetPixel(x, y);
				if (!IsSkinTone(color))
				{
					continue;
				}
				maxRed = Math.Max(maxRed, (int)color.R);
				maxGreen = Math.Max(maxGreen, (int)color.G);
				maxBlue = Math.Max(maxBlue, (int)color.B);
				minRed = Math.Min(minRed, (int)color.R);
				minGreen = Math.Min(minGreen, (int)color.G);
				minBlue = Math.Min(minBlue, (int)color.B);
			}
		}
		high = Math.Max(maxRed, Math.Max(maxGreen, maxBlue));
		low = Math.Min(minRed, Math.Min(minGreen, minBlue));
	}

	/// <summary>
	/// Converts the colour to YCbCr chroma values. The colour counts as skin when Cb lies in
	/// 80..120 and Cr lies in 133..173, bounds included.
	/// </summary>
	private static bool IsSkinTone(Color color)
	{
		decimal cb = 128m - 0.169m * (decimal)color.R - 0.331m * (decimal)color.G + 0.5m * (decimal)color.B;
		if (cb < 80m || cb > 120m)
		{
			return false;
		}
		decimal cr = 128m + 0.5m * (decimal)color.R - 0.419m * (decimal)color.G - 0.081m * (decimal)color.B;
		if (cr < 133m)
		{
			return false;
		}
		return cr <= 173m;
	}

	/// <summary>
	/// Non-skin pixels become fully transparent, which IsBlank later treats as blank. Skin pixels
	/// are stretched so the range low..high maps onto 0..255 with alpha 255. For example, with low
	/// 60 and high 220, a red of 140 becomes floor(80*255/160)=127. The mask marks the skin pixels.
	/// </summary>
	private static Bitmap StretchSkin(Bitmap bitmap, ref int low, ref int high, out bool[,] mask)
	{
		int width = bitmap.Width;
		int height = bitmap.Height;
		mask = new bool[width, height];
		for (int x = 0; x < width; x++)
		{
			for (int y = 0; y < height; y++)
			{
				Color color = bitmap.GetPixel(x, y);
				if (!IsSkinTone(color))
				{
					bitmap.SetPixel(x, y, Color.Transparent);
					continue;
				}
				decimal range = (decimal)(high - low);
				bitmap.SetPixel(x, y, Color.FromArgb(
					(int)Math.Floor((decimal)(color.R - low) * ChannelMax / range),
					(int)Math.Floor((decimal)(color.G - low) * ChannelMax / range),
					(int)Math.Floor((decimal)(color.B - low) * ChannelMax / range)));
				mask[x, y] = true;
			}
		}
		return bitmap;
	}

	/// <summary>
	/// Gives the width of the block starting at offset, clipping the last one. With total 100 and a
	/// step of 3, the offsets are 0, 3, … 99, and the block at 99 is 1 wide.
	/// </summary>
	private static int BlockLength(int total, int offset)
	{
		if (offset + BlockStep > total)
		{
			return total - offset;
		}
		return BlockStep;
	}

	/// <summary>
	/// Starts with every mask cell true, because a new bool array is all false. Each block is then
	/// cleared (painted transparent and its mask cells set false) if its center is blank, if any
	/// other pixel in it is blank, or if hue, saturation and brightness all vary beyond their
	/// thresholds. Cells still true mark smooth skin.
	/// </summary>
	private static bool[,] FindSmoothBlocks(Bitmap bitmap)
	{
		int width = bitmap.Width;
		int height = bitmap.Height;
		bool[,] mask = new bool[width, height];
		InvertMask(mask);
		for (int x = 0; x < width; x += BlockLength(width, x))
		{
			for (int y = 0; y < height; y += BlockLength(height, y))
			{
				double maxBrightness = 0d;
				double minBrightness = 1d;
				double maxHue = 0d;
				double minHue = 360d;
				double maxSaturation = 0d;
				double minSaturation = 1d;
				bool clear = false;
				int centerX = x + BlockLength(width, x) / 2;
				int centerY = y + BlockLength(height, y) / 2;

				if (IsBlank(bitmap.GetPixel(centerX, centerY)))
				{
					clear = true;
				}
				else
				{
					// The !clear test ends the outer loop once the inner loop has broken out on a
					// blank pixel.
					for (int dx = 0; dx < BlockLength(width, x) && !clear; dx++)
					{
						for (int dy = 0; dy < BlockLength(height, y); dy++)
						{
							// The center was already checked and is left out of the min/max
							// ranges.
							if (x + dx == centerX && y + dy == centerY)
							{
								continue;
							}
							Color color = bitmap.GetPixel(x + dx, y + dy);
							if (IsBlank(color))
							{
								clear = true;
								break;
							}
							maxBrightness = Math.Max(maxBrightness, (double)color.GetBrightness());
							minBrightness = Math.Min(minBrightness, (double)color.GetBrightness());
							maxHue = Math.Max(maxHue, (double)color.GetHue());
							minHue = Math.Min(minHue, (double)color.GetHue());
							maxSaturation = Math.Max(maxSaturation, (double)color.GetSaturation());
							minSaturation = Math.Min(minSaturation, (double)color.GetSaturation());
						}
					}

					if (!clear
						&& Math.Abs(maxHue - minHue) > 3d
						&& Math.Abs(maxSaturation - minSaturation) > 0.05
						&& Math.Abs(maxBrightness - minBrightness) > 0.05)
					{
						clear = true;
					}
				}

				if (!clear)
				{
					continue;
				}
				for (int dx = 0; dx < BlockLength(width, x); dx++)
				{
					for (int dy = 0; dy < BlockLength(height, y); dy++)
					{
						bitmap.SetPixel(x + dx, y + dy, Color.Transparent);
						mask[x + dx, y + dy] = false;
					}
				}
			}
		}
		return mask;
	}

	/// <summary>
	/// Blank means opaque white or fully transparent.
	/// </summary>
	private static bool IsBlank(Color color)
	{
		if (color.A == 255 && color.R == 255 && color.G == 255 && color.B == 255)
		{
			return true;
		}
		return color.A == 0;
	}

	/// <summary>
	/// Scales the longer side to 100 and keeps the aspect ratio: 400x200 becomes 100x50. When both
	/// sides are under 100, the target stays 100x100 and the image is stretched to fill it.
	/// </summary>
	private static Image CreateThumbnail(Image image)
	{
		double targetWidth = ThumbnailSize;
		double targetHeight = ThumbnailSize;
		if (image.Width >= ThumbnailSize || image.Height >= ThumbnailSize)
		{
			if (image.Width <= image.Height)
			{
				targetHeight = ThumbnailSize;
				targetWidth = targetHeight / image.Height * image.Width;
			}
			else
			{
				targetWidth = ThumbnailSize;
				targetHeight = targetWidth / image.Width * image.Height;
			}
		}

		// Truncation can yield zero for very thin images (1000x5 gives 100x0.5), so each side is
		// kept at least 1.
		int width = Math.Max(1, (int)targetWidth);
		int height = Math.Max(1, (int)targetHeight);
		Bitmap thumbnail = new Bitmap(width, height);
		thumbnail.SetResolution(image.HorizontalResolution, image.VerticalResolution);
		using (Graphics graphics = Graphics.FromImage(thumbnail))
		{
			graphics.CompositingQuality = CompositingQuality.HighQuality;
			graphics.SmoothingMode = SmoothingMode.HighQuality;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			graphics.DrawImage(image, new Rectangle(0, 0, width, height));
		}
		return thumbnail;
	}

	private enum ColorChannel
	{
		Red = 0,
		Green = 1,
		Blue = 2,
	}
}
