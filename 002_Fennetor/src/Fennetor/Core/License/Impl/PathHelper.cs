using System;
using System.IO;
using System.Reflection;

namespace Fennetor.Core.License.Impl
{
	public sealed class PathHelper
	{
        static readonly string UriSchemeFile = Uri.UriSchemeFile;
		static readonly string SchemeDelimiter = Uri.SchemeDelimiter;
        static readonly string VolumeSeparatorString = string.Format("{0}", Path.VolumeSeparatorChar);

        static string GetAssemblyPathFromCodeBase(string codeBase)
        {
            int offset = UriSchemeFile.Length + SchemeDelimiter.Length;
            // UriSchemeFile == "file", SchemeDelimiter = "://"
            // At this point, codeBase variable looks like following:
            //  // file:///c:/dir/file.exe
            // or
            //  // file://host/share/dir/file.exe

            // Normalize starting slash, so first characher will be always slash
            if (codeBase[offset] == Path.AltDirectorySeparatorChar)
            {
                if (codeBase[offset + 2] == Path.VolumeSeparatorChar)
                    offset++;
            }
            else
            {
                if (!(codeBase[offset + 1] == Path.VolumeSeparatorChar))
                    offset -= 2; // Stay on '/'
            }
            // At this point, we have codeBasePath à la S
            //     // /c:/dir/file.exe
            // or
            //     // /host/share/dir/file.exe
            // Now we can read rest of string as full path
            return codeBase.Substring(offset);
        }

        /// <summary>
		/// Returns portion of path. If no slashes in path, returns empty string. If path contains only '\\' (and eventually), returns input.
		/// </summary>
		/// <returns>Path with application name contained.</returns>
        public static string GetDirectoryName(string fullDirectoryPath)
        {
            if (string.IsNullOrEmpty(fullDirectoryPath))
                return string.Empty;
            char[] separators = { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar };
            string noLast = fullDirectoryPath.TrimEnd(separators);
            bool pathWasRoot = noLast.EndsWith(VolumeSeparatorString);
            if (pathWasRoot)
				return string.Empty;
			// The search is made on the untrimmed input, so "C:\dir\" gives "C:\dir".
			int k = fullDirectoryPath.LastIndexOfAny(separators);
			if (k == -1)
				return string.Empty;
            string firstPart = fullDirectoryPath.Substring(0, k);
			bool firstPartIsRoot = firstPart.EndsWith(VolumeSeparatorString);
			if (firstPartIsRoot)
				return firstPart + Path.DirectorySeparatorChar;
			return firstPart; // no last backslash
        }

		/// <summary>
		/// Returns application executable's path.
		/// </summary>
		/// <returns>Full path to the folder with application executable.</returns>
		public static string ApplicationExecutableFolder
		{
			get
			{
				string executingAssemblyPath =
					GetAssemblyPathFromCodeBase(Assembly.GetExecutingAssembly().CodeBase);
				// Throws IOException when the computed path does not point to an existing file.
				if (!File.Exists(executingAssemblyPath))
					throw new IOException("Application path cannot be empty");
				return GetDirectoryName(executingAssemblyPath);
			}
		}

		/// <summary>
		/// Gets information from environment variable.
		/// </summary>
		/// <param name="name">Name of variable.</param>
		/// <returns>Value for variable.</returns>
		public static string GetSpoonVariable(string name)
		{
			string val = Environment.GetEnvironmentVariable(name);
			if (string.IsNullOrEmpty(val))
				return string.Empty;
            // A value such as "D:" becomes "D:\" so it reads as a drive root, not as the drive's
            // current directory.
            if (val.Length == 2 && val.EndsWith(VolumeSeparatorString))
				val = val + Path.DirectorySeparatorChar;
			return val;
		}

		/// <summary>
		/// Returns Portable application absolute path ans executable path.
		/// </summary>
		public static string ApplicationFolder
		{
			get
			{
				string portablePath = GetSpoonVariable("EvidenceCenterPortablePath");
				// The portable-path environment variable, when set, takes priority over the
				// assembly's folder.
				return !string.IsNullOrEmpty(portablePath) ? portablePath : ApplicationExecutableFolder;
			}
		}
	}
}
