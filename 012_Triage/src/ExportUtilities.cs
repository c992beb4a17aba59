using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using EvidenceCenter.Base.UI.Options.Reports;
using EvidenceCenter.DataModel.Images.View;
using EvidenceCenter.PersistentOptions.Export;
using EvidenceCenter.Tasks.Export.DataProvider;
using EvidenceCenter.Tasks.Export.Properties;
using EvidenceCenter.ViewDataProvider.Interfaces.Export;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;

public static class ExportUtilities
{
	public const char TabSeparator = '\t';
	public const string FilesFolderName = "Files";

	public const float LargeScaleFactor = 1.5f;
	public const float MediumScaleFactor = 1.3f;
	public const float SmallScaleFactor = 0.8f;

	internal static string GetRelativePath(string path, string to)
	{
		// Only path is checked for blank. A blank "to" still reaches the Uri constructor inside
		// the retried call.
		if (string.IsNullOrWhiteSpace(path))
		{
			return null;
		}

		return SafeInvoker.GetFiltered<string>(() =>
		{
			var pathUri = new Uri(path);
			var resultUri = new Uri(to);

			// MakeRelativeUri returns escaped forward-slash form, so it is unescaped and converted
			// to the platform separator. Example: "C:\a\b\c d.txt" relative to "C:\a\" gives "b\c
			// d.txt".
			return Uri.UnescapeDataString(resultUri.MakeRelativeUri(pathUri).OriginalString)
					  .Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
		}, null, null, null);
	}

	internal static string ToSafeIdentifier(string name)
	{
		var length = name.Length;

		var sb = new System.Text.StringBuilder(length);

		for (int i = 0; i < length; i++)
		{
			var c = name[i];

			// ASCII symbols are accepted as is
			if (c < 128)
			{
				sb.Append(c);
			}
			// Accented symbols are accepted as is
			else if (160 < c && c <= 255)
			{
				sb.Append(c);
			}
			else
			{
				sb.Append('_');
			}
		}

		return sb.ToString();
	}

	/// <summary>
	/// Joins elements of <paramref name="values"/> with delimiter specified.
	/// </summary>
	/// <param name="values">Strings to be concatenated.</param>
	/// <param name="delimiter">Delimiter used for join. Default is space.</param>
	/// <returns>Concatenated values joined with <paramref name="delimiter"/>
	/// or null if <paramref name="values"/> is null.</returns>
	internal static string JoinWithSeparator(
		System.Collections.Generic.IEnumerable<string> values,
		string delimiter = " ")
	{
		return values == null
					? null
					: string.Join(delimiter, values);
	}

	/// <summary>
	/// Converts <paramref name="colourValue"/> integer value to a <see cref="Color"/>.
	/// </summary>
	/// <param name="colourValue"></param>
	/// <returns>
	/// One of well known System.Colour values, or the value converted with <see cref="Color.FromArgb(int)"/>
	/// </returns>
	public static Color ResolveKnownColor(int colourValue)
	{
		// An exact ARGB match returns the named known colour, so its Name is for example "Red" and
		// not a hex string. Alpha must be 255 to match.
		if (colourValue == Color.Black.ToArgb())
		{
			return Color.Black;
		}

		if (colourValue == Color.Maroon.ToArgb())
		{
			return Color.Maroon;
		}

		if (colourValue == Color.Green.ToArgb())
		{
			return Color.Green;
		}

		if (colourValue == Color.Olive.ToArgb())
		{
			return Color.Olive;
		}

		if (colourValue == Color.Navy.ToArgb())
		{
			return Color.Navy;
		}

		if (colourValue == Color.Purple.ToArgb())
		{
			return Color.Purple;
		}

		if (colourValue == Color.Teal.ToArgb())
		{
			return Color.Teal;
		}

		if (colourValue == Color.Gray.ToArgb())
		{
			return Color.Gray;
		}

		if (colourValue == Color.Silver.ToArgb())
		{
			return Color.Silver;
		}

		if (colourValue == Color.Red.ToArgb())
		{
			return Color.Red;
		}

		if (colourValue == Color.Lime.ToArgb())
		{
			return Color.Lime;
		}

		if (colourValue == Color.Yellow.ToArgb())
		{
			return Color.Yellow;
		}

		if (colourValue == Color.Blue.ToArgb())
		{
			return Color.Blue;
		}

		if (colourValue == Color.Fuchsia.ToArgb())
		{
			return Color.Fuchsia;
		}

		if (colourValue == Color.Aqua.ToArgb())
		{
			return Color.Aqua;
		}

		if (colourValue == Color.White.ToArgb())
		{
			return Color.White;
		}

		// Values that match none of the known colours get a Name in hexadecimal ARGB form, for
		// example "ff123456".
		return Color.FromArgb(colourValue);
	}

	internal static string GetColorName(int colourValue)
	{
		return ResolveKnownColor(colourValue).Name;
	}

	internal static string SanitizeFileName(string fileName)
	{
		return FileNameSanitizer.ReplaceChars(fileName, Path.GetInvalidFileNameChars(), '_');
	}

	/// <summary>
	/// Creates unique profile name. Duplicates get a numeric suffix;
	/// when the result would exceed <paramref name="maxLength"/>, the name is shortened
	/// one character at a time and checked again.
	/// </summary>
	/// <param name="existingProfileNames">List of unique profile names (filled by the method) or null.</param>
	/// <param name="profileName">Name to be checked. An empty name is replaced with "Profile".</param>
	/// <param name="maxLength">
	/// Any name longer than maxLength will be truncated to required size and checked for duplicates
	/// </param>
	/// <returns>Unique profile name of custom length.</returns>
	public static string BuildUniqueName(
		System.Collections.Generic.IList<string> existingProfileNames,
		string profileName,
		int maxLength = 0)
	{
		const string Suffix = " {0}";

		if (existingProfileNames == null)
		{
			existingProfileNames = new System.Collections.Generic.List<string>();
		}

		// Sanitizing happens before the length check, so maxLength applies to the sanitized name.
		profileName = string.IsNullOrWhiteSpace(profileName)
			? "Profile"
			: SanitizeFileName(profileName);

		string result = profileName;
		// Suffixes start at 2, so the first duplicate of "Profile" becomes "Profile 2".
		var duplicatesCount = 2;

		// Trimming before the duplicate check means a long name is compared in its shortened form,
		// so two long names that share a prefix collide and one gets a suffix.
		if (maxLength > 0 && result.Length > maxLength)
		{
			profileName = profileName.Substring(0, maxLength);
			result = profileName;
		}

		// The loop ends only when the result is absent from the list. With a maxLength, each time
		// the suffix no longer fits the base loses one character and the count restarts at 2.
		// Example: with maxLength 6, "Report" taken, the suffix " 2" would make 8 characters, so
		// the base becomes "Repor" and then "Repor 2" is 7, so it shrinks again to "Repo 2".
		while (existingProfileNames.Contains(result))
		{
			string resultSuffix = string.Format(Suffix, duplicatesCount);

			if (maxLength > 0 && result.Length + resultSuffix.Length > maxLength)
			{
				profileName = profileName.Substring(0, profileName.Length - 1);
				result = profileName;
				duplicatesCount = 2;
			}
			else
			{
				result = profileName + resultSuffix;
				duplicatesCount++;
			}
		}

		// The chosen name is recorded, so later calls with the same list never return it again.
		// When the caller passes null, the list is local and this record is lost.
		existingProfileNames.Add(result);

		return result;
	}

	/// <summary>
	/// Creates <see cref="Image"/> instance from <paramref name="file"/>
	/// and resizes it to thumbnail size.
	/// </summary>
	/// <param name="file">Image file.</param>
	/// <param name="exportOptions">Options for export to control image blur and thumbnail size.</param>
	/// <param name="pictureProvider">Provider that loads the picture.</param>
	/// <param name="logger">Optional logger.</param>
	/// <returns>Scaled image or null if call fails.</returns>
	internal static Image GetPreviewImage(
		IPicture file,
		FilesExportOptions exportOptions,
		PictureProvider pictureProvider,
		IBasicLogger logger = null)
	{
		if (file == null)
		{
			return null;
		}

		using (var picture = pictureProvider.LoadFile(file))
		{
			return LoadImage(
				picture,
				((IDbFile)file).GuiFriendlyFilePath,
				file.Skin,
				exportOptions,
				logger);
		}
	}

	/// <summary>
	/// Loads the image of <paramref name="picture"/>, scales it to thumbnail size
	/// and blurs it when the options require it.
	/// </summary>
	/// <param name="picture"></param>
	/// <param name="pathInOutput"></param>
	/// <param name="isSupportedFormat"></param>
	/// <param name="exportOptions"></param>
	/// <param name="logger">Optional logger</param>
	/// <returns>Thumbnail or null if the image cannot be loaded.</returns>
	private static Image LoadImage(
		LoadedPicture picture,
		string pathInOutput,
		bool isSupportedFormat,
		FilesExportOptions exportOptions,
		IBasicLogger logger)
	{
		if (picture == null)
		{
			return null;
		}

		// The failure is logged only when a logger is given. The null-image branch below calls the
		// same method even when the logger is null.
		if (!picture.IsLoaded())
		{
			if (logger != null)
			{
				picture.LogReadError(logger, pathInOutput);
			}

			return null;
		}

		Image image = picture.CreateImage();

		if (image == null)
		{
			picture.LogReadError(logger, pathInOutput);
			return null;
		}

		int thumbnailSize = exportOptions.ThumbnailSize;

		// The full-size image is disposed once the thumbnail is drawn, and only the thumbnail is
		// kept.
		using (var original = image)
		{
			image = CreateThumbnail(original, thumbnailSize, thumbnailSize);
		}

		// Blur is applied only to the thumbnail and only when the format flag is set.
		// CreateImageFromBytes always passes false, so images built from raw bytes are never
		// blurred.
		if (exportOptions.IsBlurPorn && isSupportedFormat)
		{
			// The unblurred thumbnail is disposed after the blurred copy replaces it.
			using (var thumb = image)
			{
				image = ImageDecoder.Blur(thumb);
			}
		}

		return image;
	}

	/// <summary>
	/// Loads image from <paramref name="dbFileData"/> and scales it to thumbnail size.
	/// </summary>
	/// <param name="dbFileData"></param>
	/// <param name="pathInOutput"></param>
	/// <param name="exportOptions"></param>
	/// <param name="pictureProvider"></param>
	/// <param name="logger">Optional logger</param>
	/// <returns>Thumbnail or null if the image cannot be loaded.</returns>
	internal static Image CreateImageFromBytes(
		byte[] dbFileData,
		string pathInOutput,
		FilesExportOptions exportOptions,
		PictureProvider pictureProvider,
		IBasicLogger logger = null)
	{
		if (dbFileData == null)
		{
			return null;
		}

		using (var stream = new MemoryStream(dbFileData))
		using (var streamFile = pictureProvider.LoadStream(pathInOutput, stream))
		{
			return LoadImage(
				streamFile,
				pathInOutput,
				false,
				exportOptions,
				logger);
		}
	}

	/// <summary>
	/// Exports data of <paramref name="exportStarter"/> given <paramref name="exportOptions"/>.
	/// </summary>
	/// <param name="exportStarter">Export task's data provider.</param>
	/// <param name="exportOptions">Export task's options.</param>
	/// <param name="deviceContext"></param>
	/// <param name="exportContext"></param>
	/// <param name="statusAccumulator">Task's status accumulator.</param>
	/// <param name="logger"></param>
	/// <param name="targetFormatExportFactory"></param>
	/// <param name="devicePropertiesHelperCallback"></param>
	/// <param name="progressSetupCallback"></param>
	/// <returns>Paths of the exported files.</returns>
	public static System.Collections.Generic.IReadOnlyCollection<string>
		ExportFiles(
			IExportDataProvider exportStarter,
			ExportOptions exportOptions,
			DevicePropertyContext deviceContext,
			ICancellableTask exportContext,
			TaskStatusAccumulator statusAccumulator,
			TaskLogger logger,
			Func<TargetFormatEnum, ExportSessionBase> targetFormatExportFactory,
			Func<IDevicePropertiesHelper> devicePropertiesHelperCallback,
			Action progressSetupCallback = null)
	{
		using (var exporter = new ReportExporter(
			deviceContext,
			exportContext,
			statusAccumulator,
			logger,
			exportOptions,
			devicePropertiesHelperCallback,
			progressSetupCallback))
		{
			// When the grouped text flag is set, the grouped text writer is used and the format
			// factory is never called.
			using (ExportSessionBase session = exportOptions.IsTestMode
				? new GroupedTextReportWriter()
				: targetFormatExportFactory(exportOptions.TargetFormat.Format))
			{
				// The report is run only after the session has fed all data to the exporter. The
				// returned paths are read while both the session and the exporter are still
				// undisposed.
				session.Export(new DataProviderSource(exportStarter), exporter);
				exporter.RunReport();
				return exporter.PathSegments;
			}
		}
	}

	/// <summary>
	/// Fits existing image into <paramref name="desiredWidth"/> and <paramref name="desiredHeight"/> preserving aspect ratio.
	/// </summary>
	/// <param name="image">Full size image.</param>
	/// <param name="desiredWidth"></param>
	/// <param name="desiredHeight"></param>
	/// <returns>Resized object or <see cref="Resources.invalid_img"/> if thumbnailing is impossible.</returns>
	public static Image CreateThumbnail(Image image, int desiredWidth, int desiredHeight)
	{
		// When either source dimension is not positive, CalculateScaledSize returns Size.Empty, so
		// the method returns the invalid image stub instead of a bitmap.
		Size thumbSize = CalculateScaledSize(
			image.Width, image.Height,
			desiredWidth, desiredHeight);

		if (!thumbSize.Equals(Size.Empty))
		{
			int width = thumbSize.Width;
			int height = thumbSize.Height;

			// The Bitmap is returned to the caller, who then owns and disposes it. If drawing
			// fails, the method returns the shared stub resource instead.
			Image result = new Bitmap(width, height);

			using (var g = Graphics.FromImage(result))
			{
				g.InterpolationMode = InterpolationMode.Low;

				try
				{
					g.DrawImage(image, 0, 0, width, height);
					return result;
				}
				catch (Exception)
				{
					// Failed to draw image, presumably it's replaced with stub
					return Resources.invalid_img;
				}
			}
		}

		return Resources.invalid_img;
	}

	/// <summary>
	/// Fits image of <paramref name="imgWidth"/>x<paramref name="imgHeight"/> dimensions
	/// into <paramref name="desiredWidth"/> &amp; <paramref name="desiredHeight"/> preserving aspect ratio.
	/// </summary>
	/// <param name="imgWidth"></param>
	/// <param name="imgHeight"></param>
	/// <param name="desiredWidth"></param>
	/// <param name="desiredHeight"></param>
	/// <returns>New thumbnail size.</returns>
	public static Size CalculateScaledSize(
		double imgWidth, double imgHeight,
		double desiredWidth, double desiredHeight)
	{
		// A zero or negative source size would divide by zero or give a negative scale, so it is
		// reported as Size.Empty, which CreateThumbnail treats as "cannot thumbnail".
		if (imgWidth <= 0 || imgHeight <= 0)
		{
			return Size.Empty;
		}

		// The smaller of the two ratios is used so that both sides fit inside the box. Example:
		// 400x200 into 100x100 gives ratios 0.25 and 0.5, so the scale is 0.25 and the result is
		// 100x50.
		double scaleToWidth = desiredWidth / imgWidth;
		double scaleToHeight = desiredHeight / imgHeight;

		double scale = Math.Min(scaleToWidth, scaleToHeight);

		// Each side is at least one pixel, so a very thin image such as 1000x1 in a 100x100 box
		// still yields 100x1 instead of a zero height that Bitmap would reject.
		int newWidth = Math.Max(MathHelper.RoundToInt(imgWidth * scale), 1);
		int newHeight = Math.Max(MathHelper.RoundToInt(imgHeight * scale), 1);

		return new Size(newWidth, newHeight);
	}
}
