using System;
using System.IO;
using System.Xml.Serialization;
using Fennetor.Core.License;

namespace EvidenceCenter.Launcher.Options
{
	/// <summary>
	/// Keeps the launcher's options as XML in the user's application data folder.
	/// </summary>
	public static class OptionsSaver
	{
		private const string LauncherOptionsFileName = "LauncherOptions.xml";

		private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(LauncherOptions));

		private static string LauncherOptionsFile =>
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
				Constants.CompanyName, Constants.ShortProductName, LauncherOptionsFileName);

		/// <summary>
		/// Null when nothing was stored yet or the stored file cannot be read.
		/// </summary>
		public static LauncherOptions LoadLauncherOptions()
		{
			var file = LauncherOptionsFile;
			if (!File.Exists(file))
			{
				return null;
			}

			try
			{
				using (var stream = File.OpenRead(file))
				{
					return (LauncherOptions)Serializer.Deserialize(stream);
				}
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// A failed write leaves the previous options; the window place is not worth an error.
		/// </summary>
		public static void StoreLauncherOptions(LauncherOptions options)
		{
			var file = LauncherOptionsFile;
			try
			{
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				using (var stream = File.Create(file))
				{
					Serializer.Serialize(stream, options);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
