/*
 * Presents a folder on the ordinary file system through the DirectoryInfo base type of this
 * namespace. It reads the attributes, name, existence and three timestamps from a wrapped
 * System.IO.DirectoryInfo. Listings bypass that wrapper: GetDirectories and GetFiles run through
 * EnumerateEntries, which walks the native FindFirstFile/FindNextFile API. Each found path goes to
 * DirectoryInfoModel.Create or FileInfoModel.Create with an address taken from the entry's
 * position in its folder's listing, and a child whose model cannot be created is logged and
 * skipped. Every listing is an iterator, so no handle is opened and no error is raised until the
 * caller starts enumerating.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Fennetor.IO.Handles;
using Fennetor.IO.Model;
using Fennetor.IO.Patterns;
using Microsoft.Win32.SafeHandles;

namespace Fennetor.IO
{
	public sealed class CommonDirectoryInfo : DirectoryInfo
	{
		private const int ErrorFileNotFound = 2;

		private const int ErrorPathNotFound = 3;

		private const int ErrorTooManyOpenFiles = 4;

		private const int ErrorAccessDenied = 5;

		/// <summary>
		/// The System.IO view of the same folder, used by the attribute, name, existence, parent,
		/// delete and three time members.
		/// </summary>
		private System.IO.DirectoryInfo _directory;

		/// <summary>
		/// SetLastError lets EnumerateEntries read the failure code with Marshal.GetLastWin32Error,
		/// and CharSet.Auto selects the Unicode entry point on Windows NT systems.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "FindFirstFile", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern FindHandle FindFirstFile(string fileName, [In] [Out] WIN32_FIND_DATA findData);

		[DllImport("kernel32.dll", EntryPoint = "FindNextFile", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool FindNextFile(FindHandle findHandle, [In] [Out] [MarshalAs(UnmanagedType.LPStruct)] WIN32_FIND_DATA findData);

		[DllImport("kernel32.dll", EntryPoint = "FindClose")]
		[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
		private static extern bool FindClose([In] [Out] IntPtr findHandle);

		public CommonDirectoryInfo(string fullpath, ulong iNumAddr = 0UL, ulong parentInumAddr = 0UL) : base(fullpath)
		{
			try
			{
				// Only the wrapped System.IO object receives the prefixed path; the base
				// constructor was given fullpath unchanged.
				string path = Driver.Interface.Utils.AddNTStylePrefixIfNeeded(FullPath);
				_directory = new System.IO.DirectoryInfo(path);
				NativeAddress = iNumAddr;
				NativeParentAddress = parentInumAddr;
			}
			catch (System.IO.IOException ex)
			{
				// Rewraps the System.IO failure in this code's IOException and passes the original
				// exception along.
				throw new IOException(ex);
			}
		}

		public CommonDirectoryInfo(System.IO.DirectoryInfo folder) : base(folder.FullName)
		{
			// This constructor leaves NativeAddress and NativeParentAddress untouched and uses the
			// given object without adding an NT-style prefix.
			_directory = folder;
		}

		public override FileAllocationType AllocationType
		{
			get
			{
				// Fixed value: this type never reports any other allocation state.
				return FileAllocationType.Allocated;
			}
		}

		public override bool IsReparsePoint()
		{
			return (_directory.Attributes & System.IO.FileAttributes.ReparsePoint) == System.IO.FileAttributes.ReparsePoint;
		}

		public override bool Exists
		{
			get
			{
				return _directory.Exists;
			}
		}

		public override string Name
		{
			get
			{
				return _directory.Name;
			}
		}

		private static string GetNativePattern(string pattern, SearchOption searchOption)
		{
			// A recursive walk must see every subfolder in order to descend into it, so it asks
			// for everything with "*" and leaves the pattern test to the managed matcher. A
			// single-level listing lets FindFirstFile apply the pattern itself.
			if (searchOption == SearchOption.AllDirectories)
			{
				return "*";
			}
			return pattern;
		}

		/// <summary>
		/// Yields each match's full path with its position in its own folder's listing and that
		/// folder's address (for a subfolder, its position plus 1, as GetDirectoriesImpl gives it).
		/// In recursive mode a folder's contents follow the folder itself, and the subfolder's find
		/// handle opens while the parent's stays open, so each level of depth holds one handle.
		/// </summary>
		private static IEnumerable<Tuple<string, uint, ulong>> EnumerateEntries(string path, string pattern, SearchOption searchOption, bool directories, ulong address)
		{
			WIN32_FIND_DATA findData = new WIN32_FIND_DATA();
			string searchPath = Path.Combine(path, GetNativePattern(pattern, searchOption));
			searchPath = Driver.Interface.Utils.AddNTStylePrefixIfNeeded(searchPath);
			// The using block sits inside an iterator, so the handle closes when the walk ends or
			// when the caller disposes the enumerator early, for example by leaving a foreach.
			using (FindHandle handle = FindFirstFile(searchPath, findData))
			{
				if (handle.IsInvalid)
				{
					// Only access denied is raised as an exception; any other failure, such as a
					// missing folder, yields an empty listing.
					if (Marshal.GetLastWin32Error() == ErrorAccessDenied)
					{
						throw new UnauthorizedAccessException("Access to the folder " + path + "\\" + pattern + " denied");
					}
					yield break;
				}
				uint index = 0u;
				// When the native pattern has already been applied, matcher stays null and every
				// returned entry counts as a match.
				IFileMatchPattern matcher = searchOption == SearchOption.AllDirectories ? FileMatcher.Create(pattern) : null;
				do
				{
					// In a do-while, continue jumps straight to the FindNextFile test, so skipped
					// entries never reach index++. For a listing of ".", "..", "a", "b", the
					// indexes are a = 0 and b = 1. Reparse points are neither yielded nor
					// descended into.
					if ((findData.dwFileAttributes & System.IO.FileAttributes.ReparsePoint) != 0)
					{
						continue;
					}
					string name = findData.cFileName.Trim(new char[] { '\n', '\r' });
					string fullName = Path.Combine(path, name);
					bool matches = matcher == null || matcher.IsMatch(name);
					if ((findData.dwFileAttributes & System.IO.FileAttributes.Directory) != 0)
					{
						if (name.Equals(".", StringComparison.InvariantCultureIgnoreCase) || name.Equals("..", StringComparison.InvariantCultureIgnoreCase))
						{
							continue;
						}
						if (directories && matches)
						{
							yield return new Tuple<string, uint, ulong>(fullName, index, address);
						}
						// Descent does not depend on matches, so under the pattern "*.txt" a
						// folder named "src" is still searched for matching files.
						if (searchOption == SearchOption.AllDirectories)
						{
							foreach (Tuple<string, uint, ulong> entry in EnumerateEntries(fullName, pattern, searchOption, directories, index + 1u))
							{
								yield return entry;
							}
						}
					}
					else if (!directories && matches)
					{
						yield return new Tuple<string, uint, ulong>(fullName, index, address);
					}
					// The index counts every remaining file and folder, whatever the directories
					// flag or the pattern, so a file's index also counts the folders listed before
					// it.
					index++;
				}
				while (FindNextFile(handle, findData));
			}
		}

		private IEnumerable<Tuple<string, uint, ulong>> EnumerateDirectoryEntries(string pattern, SearchOption searchOption)
		{
			foreach (Tuple<string, uint, ulong> entry in EnumerateEntries(FullName, pattern, searchOption, true, NativeAddress))
			{
				// A name that trims to empty makes Path.Combine return this folder's own path.
				// Such an entry ends the listing with an exception instead of yielding the folder
				// as its own child.
				if (entry.Item1.Length <= FullName.Length)
				{
					throw new IOException(string.Format("Invalid folder {0} skipped", FullName.Length));
				}
				yield return entry;
			}
		}

		public override IEnumerable<DirectoryInfo> GetDirectories(string pattern, SearchOption searchOption)
		{
			// Returns the lazy sequence unchanged, so no search runs until it is enumerated.
			return GetDirectoriesImpl(pattern, searchOption);
		}

		public override IEnumerable<DirectoryInfo> GetDirectoriesImpl(string pattern, SearchOption searchOption)
		{
			foreach (Tuple<string, uint, ulong> entry in EnumerateDirectoryEntries(pattern, searchOption))
			{
				string path = entry.Item1;
				// The index is zero-based, so adding 1 gives the first entry 1 and leaves 0, the
				// constructor's default, for an unknown address. The address of the folder that
				// lists the child becomes the child's parent address.
				DirectoryInfo directory = DirectoryInfoModel.Create(path, entry.Item2 + 1u, entry.Item3);
				// A null model is logged and skipped, and the remaining entries are still listed.
				if (directory != null)
				{
					yield return directory;
				}
				else
				{
					Configuration.Logger.LogMessage("Directory '{0}' cannot be opened", new object[] { path });
				}
			}
		}

		private IEnumerable<Tuple<string, uint, ulong>> EnumerateFileEntries(string pattern, SearchOption searchOption)
		{
			foreach (Tuple<string, uint, ulong> entry in EnumerateEntries(FullName, pattern, searchOption, false, NativeAddress))
			{
				if (entry.Item1.Length <= FullName.Length)
				{
					throw new IOException(string.Format("Invalid file {0} skipped", FullName.Length));
				}
				yield return entry;
			}
		}

		public override IEnumerable<FileInfo> GetFiles(string pattern, SearchOption searchOption)
		{
			return GetFilesImpl(pattern, searchOption);
		}

		public override IEnumerable<FileInfo> GetFilesImpl(string pattern, SearchOption searchOption)
		{
			foreach (Tuple<string, uint, ulong> entry in EnumerateFileEntries(pattern, searchOption))
			{
				string path = entry.Item1;
				// Same numbering as for folders: the index plus 1, with the folder that lists the
				// file as parent.
				FileInfo fileInfo = FileInfoModel.Create(path, (ulong)(entry.Item2 + 1u), entry.Item3);
				if (fileInfo != null)
				{
					yield return fileInfo;
				}
				else
				{
					Configuration.Logger.LogMessage("File '{0}' cannot be opened", new object[] { path });
				}
			}
		}

		public override DirectoryInfo Parent
		{
			get
			{
				if (_directory.Parent != null)
				{
					// The new parent model gets 0 for both addresses, the value used for an
					// unknown address. At a root, _directory.Parent is null, and so is the result.
					return DirectoryInfoModel.Create(_directory.Parent.FullName, 0UL, 0UL);
				}
				return null;
			}
		}

		public override void Delete()
		{
			// System.IO.DirectoryInfo.Delete() with no argument removes only an empty folder and
			// throws IOException otherwise.
			_directory.Delete();
		}

		/// <summary>
		/// Nothing to release here: find handles belong to the listing iterators, and the wrapped
		/// System.IO object is not disposable.
		/// </summary>
		public override void Dispose()
		{
		}

		public override DateTime CreationTimeUtc
		{
			get
			{
				return _directory.CreationTimeUtc;
			}
		}

		public override DateTime LastAccessTimeUtc
		{
			get
			{
				return _directory.LastAccessTimeUtc;
			}
		}

		public override DateTime LastWriteTimeUtc
		{
			get
			{
				return _directory.LastWriteTimeUtc;
			}
		}

		public override DateTime LastFileMetadataStatusChangeUtc
		{
			get
			{
				// The System.IO wrapper gives no value for this timestamp or the six after it, so
				// each one returns Driver.Interface.Utils.EmptyAttrTime.
				return Driver.Interface.Utils.EmptyAttrTime;
			}
		}

		public override DateTime MftCreationTimeUtc
		{
			get
			{
				return Driver.Interface.Utils.EmptyAttrTime;
			}
		}

		public override DateTime MftLastWriteTimeUtc
		{
			get
			{
				return Driver.Interface.Utils.EmptyAttrTime;
			}
		}

		public override DateTime MftLastAccessTimeUtc
		{
			get
			{
				return Driver.Interface.Utils.EmptyAttrTime;
			}
		}

		public override DateTime MftLastFileMetadataStatusChangeUtc
		{
			get
			{
				return Driver.Interface.Utils.EmptyAttrTime;
			}
		}

		public override DateTime DeletionTimeUtc
		{
			get
			{
				return Driver.Interface.Utils.EmptyAttrTime;
			}
		}

		public override DateTime BackupTimeUtc
		{
			get
			{
				return Driver.Interface.Utils.EmptyAttrTime;
			}
		}

		/// <summary>
		/// Owns a search handle from FindFirstFile, and the marshaler builds it through the
		/// parameterless constructor. The base treats 0 and -1 as invalid, so a failed
		/// FindFirstFile shows as IsInvalid, and releasing the handle calls FindClose once.
		/// </summary>
		private sealed class FindHandle : SafeHandleZeroOrMinusOneIsInvalid
		{
			[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
			internal FindHandle() : base(true)
			{
			}

			protected override bool ReleaseHandle()
			{
				return CommonDirectoryInfo.FindClose(this.handle);
			}
		}

		[Serializable]
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		[BestFitMapping(false)]
		private class WIN32_FIND_DATA
		{
			internal System.IO.FileAttributes dwFileAttributes;

			internal int ftCreationTime_dwLowDateTime;

			internal int ftCreationTime_dwHighDateTime;

			internal int ftLastAccessTime_dwLowDateTime;

			internal int ftLastAccessTime_dwHighDateTime;

			internal int ftLastWriteTime_dwLowDateTime;

			internal int ftLastWriteTime_dwHighDateTime;

			internal int nFileSizeHigh;

			internal int nFileSizeLow;

			internal int dwReserved0;

			internal int dwReserved1;

			/// <summary>
			/// ByValTStr reads the fixed buffer up to its first null character, giving the entry
			/// name that EnumerateEntries trims and combines with the folder path.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
			internal string cFileName;

			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
			internal string cAlternateFileName;
		}
	}
}
