/*
 * Gets the directory of the executing assembly from its CodeBase URI. It follows the same steps as
 * FileHelper, but with '/' and ':' written literally.
 */
using System;
using System.IO;
using System.Reflection;

namespace EvidenceCenter.Launcher.Licensing.Impl
{
	internal class Path
	{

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

			if (codeBase[offset] == '/')
			{
				if (codeBase[offset + 2] == ':')
				{
					// <scheme>:///<disk_id>:/...
					++offset;
				}
			}
			else if (codeBase[offset + 1] != ':')
			{
				// <scheme>://<UNC_path>
				offset -= 2;
			}
			//else <scheme>://<disk_id>:/...

			return codeBase.Substring(offset);
		}

		public static string GetDirectoryName(string fullDirectoryPath)
		{
			if (string.IsNullOrEmpty(fullDirectoryPath))
				return string.Empty;

			var separators = new[]
			{
				System.IO.Path.AltDirectorySeparatorChar,
				System.IO.Path.DirectorySeparatorChar
			};

			// A bare drive root gives string.Empty, while a file directly under a root, e.g.
			// "C:/x.dll", gives "C:\" because the cut directory ends with ':'.
			if (fullDirectoryPath.TrimEnd(separators).EndsWith(":"))
				return string.Empty;

			var index = fullDirectoryPath.LastIndexOfAny(separators);
			if (index == -1)
				return string.Empty;

			var directory = fullDirectoryPath.Substring(0, index);

			return directory.EndsWith(":")
				? $"{directory}{System.IO.Path.DirectorySeparatorChar}"
				: directory;
		}
	}
}
