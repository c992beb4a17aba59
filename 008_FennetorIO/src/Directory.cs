/*
 * Wraps directory operations for the rest of the library. Reading operations create a
 * DirectoryInfoModel for each call and dispose it in a using block. Creation goes straight to
 * System.IO.Directory after refusing paths that Utils.IsPathVirtual reports as virtual. Deletion
 * also goes straight to System.IO.Directory. Copy walks a source tree depth first and creates each
 * destination folder through EnsureExistence before copying that level's files into it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Fennetor.Core.Logging;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Model;

namespace Fennetor.IO
{
	public static class Directory
	{
		public static bool Exists(string fullDirectoryPath)
		{
			// A null model counts as a missing directory, and any exception from creating or
			// querying the model is logged at trace level and reported as false.
			try
			{
				using (var dirInfo = DirectoryInfoModel.Create(fullDirectoryPath))
				{
					return dirInfo?.Exists == true;
				}
			}
			catch (Exception exc)
			{
				Configuration.Logger.Trace(@"Error during Directory.Exists '{0}': {1}", fullDirectoryPath, exc);
			}

			return false;
		}


		/// <summary>
		/// Appends the platform separator unless the path already ends with either separator. On
		/// Windows "C:\data" becomes "C:\data\", while "C:/data/" is returned unchanged.
		/// </summary>
		private static string EnsureFinalDelimiter(string path)
		{
			if (path.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.InvariantCultureIgnoreCase) ||
				path.EndsWith(Path.AltDirectorySeparatorChar.ToString(), StringComparison.InvariantCultureIgnoreCase))
			{
				return path;
			}

			return path + Path.DirectorySeparatorChar;
		}


		/// <summary>
		/// Runs lazily as an iterator, so nothing is opened until enumeration starts. The model is
		/// disposed when enumeration finishes or the enumerator is disposed, and a missing
		/// directory yields an empty sequence rather than throwing.
		/// </summary>
		public static IEnumerable<string> GetFiles(string fullDirectoryPath, string pattern = "*.*", SearchOption options = SearchOption.TopDirectoryOnly)
		{
			using (var dirInfo = DirectoryInfoModel.Create(EnsureFinalDelimiter(fullDirectoryPath)))
			{
				if (dirInfo == null || !dirInfo.Exists)
				{
					yield break;
				}

				var items = dirInfo.GetFileNames(pattern, options);

				foreach (var fileName in items)
				{
					yield return fileName;
				}
			}
		}


		/// <summary>
		/// Returns the parent directory of the specified directory, or NULL if it does not exist.
		/// </summary>
		/// <param name="fullDirectoryPath">Full directory path</param>
		/// <returns></returns>
		public static DirectoryInfo GetParent(string fullDirectoryPath)
		{
			using (var dirInfo = DirectoryInfoModel.Create(fullDirectoryPath))
			{
				return dirInfo.Parent;
			}
		}


		/// <summary>
		/// Gets the directories in the given path which match the optional search pattern,
		/// and the option to only search the top level, or all sub directories.
		/// </summary>
		/// <param name="pathToTraverse">The path to travers to for the directories.</param>
		/// <param name="pattern">The pattern to use for matching directories, defaults to "*".</param>
		/// <param name="option">The search level to use, defaults to TopDirectoryOnly.</param>
		public static IEnumerable<string> GetDirectories(
			string pathToTraverse,
			string pattern = "*",
			SearchOption option = SearchOption.TopDirectoryOnly)
		{
			using (var dirInfo1 = DirectoryInfoModel.Create(EnsureFinalDelimiter(pathToTraverse)))
			{
				if (!dirInfo1.Exists)
					yield break;

				var items = dirInfo1.GetDirectoryNames(pattern, option);

				foreach (var dirName in items)
				{
					yield return dirName;
				}
			}
		}


		/// <summary>
		/// Passes straight through to the given object's own GetDirectories, with no existence
		/// check or delimiter handling.
		/// </summary>
		public static IEnumerable<DirectoryInfo> GetDirectories(
			DirectoryInfo pathToTraverse,
			string pattern = "*",
			SearchOption option = SearchOption.TopDirectoryOnly)
		{
			return pathToTraverse.GetDirectories(pattern, option);
		}


		public static void CreateDirectory(string path)
		{
			if (Utils.IsPathVirtual(path))
				throw new NotSupportedException("Directory.CreateDirectory: Cannot create directory inside image");

			System.IO.Directory.CreateDirectory(path);
		}


		/// <summary>
		/// Returns the same folder string so callers can assign it inline, as DirectoryCopy does.
		/// </summary>
		public static string EnsureExistence(string folder)
		{
			if (Utils.IsPathVirtual(folder))
				throw new NotSupportedException("Directory.CreateDirectory: Cannot create directory inside image");

			if (!System.IO.Directory.Exists(folder))
			{
				try
				{
					CreateDirectory(folder);
				}
				catch (IOException)
				{
					// An IOException is tolerated if the folder exists afterwards, such as when
					// another process created it between the check and the create; otherwise it is
					// rethrown.
					if (!System.IO.Directory.Exists(folder))
						throw;
				}
			}

			return folder;
		}


		public static void Delete(string directoryPath, bool recursive = true)
		{
			ExceptionHelper.SafeLoggedHandler(Configuration.Logger, () =>
			{
				// The existence check makes deleting a missing directory do nothing.
				if (System.IO.Directory.Exists(directoryPath))
				{
					System.IO.Directory.Delete(directoryPath, recursive);
				}
			}, exc => true, null, false);
		}


		/// <summary>
		/// A missing source returns without creating the destination. Each level's files are copied
		/// before its subdirectories are entered, and nested levels always recurse with copySubDirs
		/// true, so one top-level request copies the whole tree.
		/// </summary>
		private static void DirectoryCopy(DirectoryInfo directory, string destDirName, bool copySubDirs)
		{
			if (!directory.Exists)
			{
				return;
			}

			destDirName = EnsureExistence(destDirName);

			foreach (var file in directory.GetFiles("*.*"))
			{
				// Each file and subdirectory entry is disposed right after it is used.
				using (file)
				{
					File.Copy(file.FullName, Path.Combine(destDirName, file.Name), true, null, null, null);
				}
			}

			if (!copySubDirs)
			{
				return;
			}

			foreach (var subdir in directory.GetDirectories("*"))
			{
				using (subdir)
				{
					DirectoryCopy(subdir, Path.Combine(destDirName, subdir.Name), true);
				}
			}
		}


		public static void Copy(string sourceDirName, string destDirName, bool copySubDirs)
		{
			using (var dir = DirectoryInfoModel.Create(sourceDirName))
			{
				DirectoryCopy(dir, destDirName, copySubDirs);
			}
		}
	}
}
