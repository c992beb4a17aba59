/*
 * Resolves the launcher's folders and builds paths from them. The executable folder is derived
 * from the executing assembly's CodeBase URI: the URI is stripped to a local or UNC path, then cut
 * to its directory. ApplicationFolder prefers a folder given by the EvidenceCenterPortablePath
 * environment variable over the executable folder. Temp and resource paths hang off the executable
 * folder, and the temp folder is created on demand.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace EvidenceCenter.Launcher.Helpers
{
	public static class FileHelper
	{
		private const string tempDirName = "Temp";
		private const string tempFileExtension = ".tmp";
		private const string ResourcesFolderName = "Resources";

		public static string ApplicationFolder
		{
			get
			{
				// An unset or empty variable yields string.Empty, which selects the executable
				// folder instead.
				var folder = GetSpoonVariable("EvidenceCenterPortablePath");
				return string.IsNullOrEmpty(folder) ? ApplicationExecutableFolder : folder;
			}
		}

		public static string GetSpoonVariable(string name)
		{
			var result = Environment.GetEnvironmentVariable(name);
			if(string.IsNullOrEmpty(result))
				return string.Empty;

			// A bare drive such as "D:" gets a separator appended, giving the root "D:\" rather
			// than a drive-relative path.
			if(result.Length == 2 && result.EndsWith(VolumeSeparatorString))
				result += DirectorySeparatorChar;

			return result;
		}

		public static string GetFileNameInAppFolder(string shortFilename)
		{
			return Path.Combine(ApplicationFolder, shortFilename);
		}

		/// <summary>
		/// Gets path value for root folder of Evidence Center Installation
		/// </summary>
		public static string ApplicationExecutableFolder
		{
			get
			{
				var codeBasePath = GetAssemblyPathFromCodeBase(Assembly.GetExecutingAssembly().CodeBase);
                if (!File.Exists(codeBasePath))
				{
					throw new IOException("Application path cannot be empty");
				}
                return GetDirectoryName(codeBasePath);
			}
		}

        private static readonly string UriSchemeFile = Uri.UriSchemeFile;
        private static readonly string SchemeDelimiter = Uri.SchemeDelimiter;

		private static string GetAssemblyPathFromCodeBase(string codeBase)
		{
			var offset = UriSchemeFile.Length + SchemeDelimiter.Length; // <scheme>://<value>

		    if (codeBase[offset] == AltDirectorySeparatorChar)
			{
				if (codeBase[offset + 2] == VolumeSeparatorChar)
				{
					// <scheme>:///<disk_id>:/...
					++offset;
				}
			}
			else if (codeBase[offset + 1] != VolumeSeparatorChar)
			{
				// <scheme>://<UNC_path>
				offset -= 2;
			}
			//else <scheme>://<disk_id>:/...

			return codeBase.Substring(offset);
		}

		public static char DirectorySeparatorChar => Path.DirectorySeparatorChar;

	    public static char AltDirectorySeparatorChar => Path.AltDirectorySeparatorChar;

	    public static char VolumeSeparatorChar => Path.VolumeSeparatorChar;

	    private static readonly string VolumeSeparatorString = $"{VolumeSeparatorChar}";

		public static string GetDirectoryName(string fullDirectoryPath)
		{
			if (string.IsNullOrEmpty(fullDirectoryPath))
				return string.Empty;

			var separators = new[]
			                 {
				AltDirectorySeparatorChar,
				DirectorySeparatorChar
			};

			// A path that is only a drive root, e.g. "C:\", has no parent and gives string.Empty.
			if (fullDirectoryPath.TrimEnd(separators).EndsWith(VolumeSeparatorString))
				return string.Empty;

			var index = fullDirectoryPath.LastIndexOfAny(separators);
			if (index == -1)
				return string.Empty;

			var directory = fullDirectoryPath.Substring(0, index);

			// Cutting "C:/b.exe" at its last separator leaves "C:", so a separator is added to
			// return the root "C:\".
			return directory.EndsWith(VolumeSeparatorString)
				? $"{directory}{DirectorySeparatorChar}"
				: directory;
		}

		/// <summary>
		/// Gets path for Evidence Center temp directory
		/// </summary>
		/// <returns>Path for Evidence Center temp directory</returns>
		public static string GetTempPath()
		{
			// Forward slashes from the CodeBase-derived folder are normalised to the platform
			// directory separator.
			return EnsureExistence(Combine(ApplicationExecutableFolder, tempDirName)).Replace(AltDirectorySeparatorChar, DirectorySeparatorChar);
		}

		/// <summary>
		/// Gets unique temp file name
		/// </summary>
		/// <returns>Unique temp file name</returns>
		public static string GetTempFileName()
		{
			return Combine(GetTempPath(), Guid.NewGuid().ToString("N") + tempFileExtension);
		}

		public static string EnsureExistence(string folder)
		{
			if (Directory.Exists(folder))
				return folder;

			try
			{
				CreateDirectory(folder);
			}
			catch (IOException)
			{
				// Another process or thread may create the folder between the existence check and
				// the call, so the IOException is rethrown only if the folder still does not
				// exist.
				if (!Directory.Exists(folder))
					throw;
			}

			return folder;
		}

		public static void CreateDirectory(string path)
		{
			Directory.CreateDirectory(path);
		}

		public static string Combine(string fullPath, string pathPart)
		{
			return string.IsNullOrEmpty(pathPart) ? fullPath : Path.Combine(fullPath, pathPart);
		}

		public static string ResourcesFolder => Path.Combine(ApplicationExecutableFolder, ResourcesFolderName);

		public static void SetApplicationRootFolder()
		{
			var appFolder = ApplicationFolder;
			if (string.IsNullOrEmpty(appFolder)) return;

			// The value set for BecAppRootFolder always ends with a separator, e.g. "C:\EC"
			// becomes "C:\EC\"; it is set for the current process only.
			if (appFolder.Last() != AltDirectorySeparatorChar && appFolder.Last() != DirectorySeparatorChar)
                appFolder += DirectorySeparatorChar;

		    Environment.SetEnvironmentVariable("BecAppRootFolder", appFolder);
		}
	}
}
