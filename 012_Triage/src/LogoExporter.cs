/*
 * Finds the report logo and copies it into a media subfolder of the export output, returning the
 * path the export should use; an empty string means no logo.
 */
using System;
using Fennetor.IO;
using EvidenceCenter.PersistentOptions.Export;

public static class LogoExporter
{
	private const string logoDefaultName = "t_logo.png";

	public static string CopyLogoTo(StyleOptions styleOptions, string outputPath, string mediaFolderName)
	{
		string mediaPath = ResolveLogoPath(styleOptions);
		if (string.IsNullOrEmpty(mediaPath))
		{
			return string.Empty;
		}

		string logoFileName = Path.GetFileName(mediaPath);

		// If anything here throws, the resolved source path is returned instead of the copy.
		try
		{
			string outputFolder = Path.Combine(outputPath, mediaFolderName);
			Directory.EnsureExistence(outputFolder);
			string outputFile = Path.Combine(outputFolder, logoFileName);

			// An existing file with the same name is kept rather than overwritten, and its path is
			// still returned.
			if (!File.Exists(outputFile))
			{
				File.Copy(mediaPath, outputFile, false);
			}
			mediaPath = outputFile;
		}
		catch (Exception)
		{
		}
		return mediaPath;
	}

	public static string ResolveLogoPath(StyleOptions styleOptions)
	{
		if (styleOptions.NoLogo)
		{
			return string.Empty;
		}

		string logoPath = styleOptions.LogoPath;
		if (string.IsNullOrWhiteSpace(logoPath))
		{
			logoPath = Path.Combine(Path.ApplicationExecutableFolder, logoDefaultName);
		}
		return logoPath;
	}
}
