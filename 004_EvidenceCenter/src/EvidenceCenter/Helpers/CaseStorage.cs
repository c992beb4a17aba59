/*
 * Manages the on-disk layout of a case: opening and closing the case database service, deleting a
 * case's files and folders, resolving well-known folder paths under the case data root, and
 * allocating numbered files for case data items. Items live under root/<sanitized session
 * profile>/<profileId>/<item type>/<index / 2048>/<index>[.ext]. Each new index comes from the
 * static per-profile, per-type counter map. LoadCaseCounters seeds that map from files already on
 * disk and replaces it whole. Counters that were never loaded start at zero.
 */
using Fennetor.Core.Logging;
using Fennetor.IO;
using Fennetor.IO.ExplicitPath;
using Fennetor.IO.Model;
using EvidenceCenter.Database;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace EvidenceCenter.Helpers
{
	public static class CaseStorage
	{
		/// <summary>
		/// Maps profile id to item type to counter. StrongBox exposes the count as a field, so
		/// Interlocked can update it by reference inside the dictionaries.
		/// </summary>
		private static ConcurrentDictionary<int, ConcurrentDictionary<CaseDataItemType, StrongBox<long>>> itemCounters = new ConcurrentDictionary<int, ConcurrentDictionary<CaseDataItemType, StrongBox<long>>>();

		/// <summary>
		/// Spreads items over numbered subfolders: index 2047 goes to folder 0, index 2048 to
		/// folder 1, and index 5000 to folder 2 (5000 / 2048).
		/// </summary>
		private const int FilesPerFolder = 2048;

		public const string IoIndexFolder = "IoIndex";

		public const string OptionsFolder = "Options";

		public const string LogsFolder = "Logs";

		private const string DecryptedFolder = "Decrypted";

		private const string ThumbCacheFolder = "thumbcache";

		private const string DocumentPreviewCacheFolder = "thumbcache for documents preview";

		public const string KeyFramesFolder = "KeyFrames";

		private const string CaseDataFolder = "CaseData";

		public const string IndexFolder = "Index";

		public const string ImagesFolder = "Images";

		private const string BruteForceFolder = "BruteForce";

		public static FullPath GetCaseDataRoot()
		{
			return (FullPath)Configuration.CaseDataRootDir;
		}

		private static string CombineWithRoot(string relativePath)
		{
			return Path.Combine((string)GetCaseDataRoot(), relativePath);
		}

		/// <summary>
		/// The data layer is initialized before the repository. A supplied database is reused;
		/// otherwise a new CaseDatabase is created for casePath. The repository is then initialized
		/// with the same logger.
		/// </summary>
		public static void OpenCase(string casePath, IBasicLogger logger, uint blockSize, uint cacheSize, CaseDatabase database = null, bool exclusive = false)
		{
			Configuration.InitializeCaseDataLayer(casePath, logger, blockSize, cacheSize, exclusive);
			AppServices.Repository = database ?? new CaseDatabase(casePath);
			AppServices.Repository.Initialize(logger);
		}

		/// <summary>
		/// The repository is disposed and then cleared, so after closing AppServices.Repository is
		/// null until the next OpenCase.
		/// </summary>
		public static void CloseCase()
		{
			Configuration.ReleaseLogger();
            IDisposable disposable = AppServices.Repository;
            if (disposable != null)
			{
                disposable.Dispose();
            }
			AppServices.Repository = null;
		}

		/// <summary>
		/// An unsupported engine throws before anything is deleted. Engine-specific stores go
		/// first, then the binary database without journal files, then the known subfolders. One
		/// subfolder is named after the sanitized case name. casePath itself is removed only when
		/// nothing remains in it. DirectoryInfo.GetFiles throws if casePath does not exist.
		/// </summary>
		public static void DeleteCaseFiles(string casePath, string caseName, DbEngine dbEngine)
		{
			switch (dbEngine)
			{
				case DbEngine.Sqlite:
					DeleteSqliteFiles(casePath);
					break;
				case DbEngine.PostgreSql:
					DeletePostgresData(casePath);
					break;
				default:
					throw new ArgumentOutOfRangeException("dbEngine", dbEngine, null);
			}
			DeleteDatabaseFile(casePath, "cases.binary.db", false);
			DeleteCaseDirectory(casePath, "Local");
			DeleteCaseDirectory(casePath, SanitizeFileName(caseName));
			DeleteCaseDirectory(casePath, "Options");
			DeleteCaseDirectory(casePath, "Logs");
			DeleteCaseDirectory(casePath, "Decrypted");
			DeleteCaseDirectory(casePath, "KeyFrames");
			DeleteCaseDirectory(casePath, "CaseData");
			DeleteCaseDirectory(casePath, "Index");
			DeleteCaseDirectory(casePath, "IoIndex");
			DeleteCaseDirectory(casePath, "thumbcache");
			DeleteCaseDirectory(casePath, "thumbcache for documents preview");

			System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(casePath);
			if (!directoryInfo.GetFiles().Any() && !directoryInfo.GetDirectories().Any())
			{
				directoryInfo.Delete();
			}
		}

		private static void DeleteSqliteFiles(string casePath)
		{
			DeleteDatabaseFile(casePath, "cases.db", true);
			DeleteDatabaseFile(casePath, "aggregatedata.db", true);
			DeleteDatabaseFile(casePath, "carveddata.db", true);
			DeleteDatabaseFile(casePath, "distributed.tasks.db", true);
			DeleteDatabaseFile(casePath, "mail.db", true);
			DeleteDatabaseFile(casePath, "timeline.db", true);
			DeleteDatabaseFile(casePath, "socialgraph.db", true);
		}

		private static void DeletePostgresData(string casePath)
		{
			// Deletes the server's data directory recursively.
			Directory.Delete(PostgresServer.DataDirectory(casePath), true);
		}

		/// <summary>
		/// Null or empty arguments do nothing. With withJournal, the SQLite "-shm" shared-memory
		/// and "-wal" write-ahead log companions are removed as well.
		/// </summary>
		private static void DeleteDatabaseFile(string casePath, string fileName, bool withJournal = true)
		{
			if (!string.IsNullOrEmpty(casePath) && !string.IsNullOrEmpty(fileName))
			{
				string text = Path.Combine(casePath, fileName);
				DeleteFileQuietly(text);
				if (withJournal)
				{
					DeleteFileQuietly(text + "-shm");
					DeleteFileQuietly(text + "-wal");
				}
			}
		}

		private static void DeleteFileQuietly(string filePath)
		{
			SafeInvoker.RunFiltered(delegate
			{
				if (System.IO.File.Exists(filePath))
				{
					System.IO.File.Delete(filePath);
				}
			}, null, null);
		}

		private static void DeleteCaseDirectory(string casePath, string directoryName)
		{
			if (!string.IsNullOrEmpty(casePath) && !string.IsNullOrEmpty(directoryName))
			{
				string directoryPath = Path.Combine(casePath, directoryName);
				SafeInvoker.RunFiltered(delegate
				{
					if (System.IO.Directory.Exists(directoryPath))
					{
						System.IO.Directory.Delete(directoryPath, true);
					}
				}, null, null);
			}
		}

		/// <summary>
		/// Each character invalid in a file name becomes a space, so "A/B" gives "A B". Null or
		/// empty input gives an empty string.
		/// </summary>
		public static string SanitizeFileName(string name)
		{
			if (!string.IsNullOrEmpty(name))
			{
				return TextUtil.ReplaceChars(name, Path.GetInvalidFileNameChars(), ' ');
			}
			return string.Empty;
		}

		/// <summary>
		/// Without a session, the counters are reset to an empty map. Otherwise the scan covers
		/// root/&lt;sanitized profile&gt;. Only numerically named subfolders count as profile ids.
		/// Inside them, only names that parse as an item type count. Each counter starts at the
		/// file count TotalNumberOfFiles reports. For example, 3/Image holding 10 files gives
		/// counter 10, so the next Image item for profile 3 gets index 10. The new map is filled
		/// completely before being swapped in.
		/// </summary>
		public static void LoadCaseCounters()
		{
			if (AppServices.CurrentSession == null)
			{
				Interlocked.Exchange(ref itemCounters, new ConcurrentDictionary<int, ConcurrentDictionary<CaseDataItemType, StrongBox<long>>>());
				return;
			}
			DirectoryInfo directoryInfo = DirectoryInfoModel.Create((string)GetCaseDataRoot().Combine(SanitizeFileName(AppServices.CurrentSession.Profile())), 0ul, 0ul);
			try
			{
				ConcurrentDictionary<int, ConcurrentDictionary<CaseDataItemType, StrongBox<long>>> concurrentDictionary = new ConcurrentDictionary<int, ConcurrentDictionary<CaseDataItemType, StrongBox<long>>>();
				if (directoryInfo != null && directoryInfo.Exists)
				{
					foreach (DirectoryInfo item in directoryInfo.GetDirectories("*"))
					{
						using (item)
						{
							int key;
							if (!int.TryParse(item.Name, out key))
							{
								continue;
							}
							ConcurrentDictionary<CaseDataItemType, StrongBox<long>> concurrentDictionary2 = new ConcurrentDictionary<CaseDataItemType, StrongBox<long>>();
							foreach (DirectoryInfo item2 in item.GetDirectories("*"))
							{
								using (item2)
								{
									CaseDataItemType itemType;
									if (item2.Name.TryParseItemType(out itemType))
									{
										// Adds rather than assigns, because parsing ignores case,
										// so folders such as "image" and "Image" both feed one
										// counter.
										Interlocked.Add(ref concurrentDictionary2.GetOrAdd(itemType, (CaseDataItemType type) => new StrongBox<long>(0L)).Value, item2.TotalNumberOfFiles());
									}
								}
							}
							concurrentDictionary.TryAdd(key, concurrentDictionary2);
						}
					}
				}
				Interlocked.Exchange(ref itemCounters, concurrentDictionary);
			}
			finally
			{
				((IDisposable)directoryInfo)?.Dispose();
			}
		}

		/// <summary>
		/// Increment returns the new value, so subtracting one yields the value before it. A
		/// counter at 0 hands out index 0 and moves to 1.
		/// </summary>
		private static long NextItemIndex(int profileId, CaseDataItemType itemType)
		{
			return Interlocked.Increment(ref GetCounter(profileId, itemType).Value) - 1;
		}

		private static StrongBox<long> GetCounter(int profileId, CaseDataItemType itemType)
		{
			ConcurrentDictionary<int, ConcurrentDictionary<CaseDataItemType, StrongBox<long>>> concurrentDictionary;
			StrongBox<long> result;
			// CompareExchange with the same value in both arguments only checks whether
			// itemCounters still holds the map just used. If LoadCaseCounters swapped the map
			// meanwhile, the lookup is retried on the new one, so no counter is taken from a
			// discarded map.
			do
			{
				concurrentDictionary = itemCounters;
				result = GetOrCreateCounter(concurrentDictionary, profileId, itemType);
			}
			while (concurrentDictionary != Interlocked.CompareExchange(ref itemCounters, concurrentDictionary, concurrentDictionary));
			return result;
		}

		private static StrongBox<long> GetOrCreateCounter(ConcurrentDictionary<int, ConcurrentDictionary<CaseDataItemType, StrongBox<long>>> counters, int profileId, CaseDataItemType itemType)
		{
			// Missing profile or type entries are created on demand, with the counter at zero.
			return counters.GetOrAdd(profileId, (int id) => new ConcurrentDictionary<CaseDataItemType, StrongBox<long>>()).GetOrAdd(itemType, (CaseDataItemType type) => new StrongBox<long>(0L));
		}

		public static string GetOptionsFolderPath()
		{
			return CombineWithRoot("Options");
		}

		/// <summary>
		/// Uses the given basePath rather than the case data root.
		/// </summary>
		public static string GetLogsFolderPath(string basePath)
		{
			return Path.Combine(basePath, "Logs");
		}

		public static string GetDecryptedFolderPath()
		{
			return CombineWithRoot("Decrypted");
		}

		public static string GetThumbCacheFolderPath()
		{
			return CombineWithRoot("thumbcache");
		}

		public static string GetDocumentPreviewCacheFolderPath()
		{
			return CombineWithRoot("thumbcache for documents preview");
		}

		public static string GetFolderPath(string folderName)
		{
			return CombineWithRoot(folderName);
		}

		/// <summary>
		/// Unlike the options, decrypted and cache paths, this getter and the Images and BruteForce
		/// getters create the folder if needed.
		/// </summary>
		public static string GetIndexFolderPath()
		{
			return Directory.EnsureExistence(CombineWithRoot("Index"));
		}

		public static string GetElasticFolderPath()
		{
			// Built from TaskLogger's default case directory, not from the case data root.
			return Path.Combine(TaskLogger.GetDefaultCaseDirectory, "elastic");
		}

		public static string GetJvmFolderPath()
		{
			return Path.Combine(GetElasticFolderPath(), "jvm");
		}

		public static string GetImagesFolderPath()
		{
			return Directory.EnsureExistence(CombineWithRoot("Images"));
		}

		public static string GetBruteForceFolderPath()
		{
			return Directory.EnsureExistence(Path.Combine(GetOptionsFolderPath(), BruteForceFolder));
		}

		private static FullPath GetItemTypeFolder(int profileId, CaseDataItemType itemType)
		{
			return GetCaseDataRoot().Combine(GetRelativeItemTypeFolder(profileId, itemType));
		}

		private static RelativePath GetRelativeItemTypeFolder(int profileId, CaseDataItemType itemType)
		{
			return GetRelativeItemTypeFolder(AppServices.CurrentSession, profileId, itemType);
		}

		private static RelativePath GetRelativeItemTypeFolder(IHistoryRecord record, int profileId, CaseDataItemType itemType)
		{
			return GetRelativeProfileFolder(record, profileId).Combine(itemType.ToTypeName());
		}

		/// <summary>
		/// A null record throws ArgumentNullException. The result is the sanitized profile name
		/// joined with the invariant-culture id, e.g. "Case 1/7" for profile 7.
		/// </summary>
		private static RelativePath GetRelativeProfileFolder(IHistoryRecord record, int profileId)
		{
			if (record == null)
			{
				throw new ArgumentNullException("case");
			}
			return RelativePath.CreateFromRelativePath(Path.Combine(SanitizeFileName(record.Profile()), TextUtil.ToInvariantString(profileId)));
		}

		public static string GetCaseItemPath(IHistoryRecord record, int profileId)
		{
			return (string)GetCaseDataRoot().Combine(GetRelativeProfileFolder(record, profileId));
		}

		/// <summary>
		/// Only reserves a path and consumes one index; nothing is written. SortOrder carries the
		/// profile id and Description carries the extension.
		/// </summary>
		public static FilePathPair CreateCaseItem(int profileId, CaseDataItemType itemType, string extension)
		{
			return AllocateItemPath(new DataItem
			{
				SortOrder = profileId,
				ItemType = itemType,
				Description = extension
			});
		}

		/// <summary>
		/// Traced: with the counter at 4100 and extension "jpg", the folder is &lt;type&gt;/2 and
		/// the file name is "4100.jpg". ChangeExtension supplies the dot. FileUtils then picks the
		/// final name within that folder. The result pairs the full path with the same path
		/// relative to the case data root. The index is consumed even if a later step throws.
		/// </summary>
		private static FilePathPair AllocateItemPath(DataItem item)
		{
			FullPath fullPath = GetItemTypeFolder(item.SortOrder, item.ItemType);
			long num = NextItemIndex(item.SortOrder, item.ItemType);
			string path = TextUtil.ToInvariantString(num / FilesPerFolder);
			string text = TextUtil.ToInvariantString(num);
			FullPath fullPath2 = fullPath.Combine(path);
			Directory.EnsureExistence((string)fullPath2);
			string path2 = (string)fullPath2;
			string path3;
			if (string.IsNullOrEmpty(item.Description))
			{
				path3 = text;
			}
			else
			{
				path3 = Path.ChangeExtension(text, item.Description);
			}
			FullPath fullPath3 = (FullPath)FileUtils.GetUniqueFilePath(path2, path3);
			return new FilePathPair(fullPath3, fullPath3.GetRelativePathOver(GetCaseDataRoot()));
		}

		public static string ToTypeName(this CaseDataItemType itemType)
		{
			return itemType.ToString();
		}

		/// <summary>
		/// Case-insensitive. Enum.TryParse also accepts numeric strings.
		/// </summary>
		private static bool TryParseItemType(this string name, out CaseDataItemType itemType)
		{
			return Enum.TryParse(name, true, out itemType);
		}

		public static FilePathPair CreateCaseItemFromStream(IProfile profile, CaseDataItemType itemType, string extension, System.IO.Stream data)
		{
			return CreateCaseItemFromStreamById(((IKeyAbstraction)profile).Id, itemType, extension, data);
		}

		public static FilePathPair CreateCaseItemFromStreamById(int profileId, CaseDataItemType itemType, string extension, System.IO.Stream data)
		{
			return WriteItem(new StreamDataItem
			{
				SortOrder = profileId,
				ItemType = itemType,
				Description = extension,
				Data = data
			});
		}

		/// <summary>
		/// The MemoryStream only wraps data and is disposed once the repository write returns.
		/// </summary>
		public static void SaveBytes(ArtifactRecord record, byte[] data)
		{
			using (System.IO.Stream stream = new MemoryStream(data, 0, data.Length))
			{
				SaveStream(record, stream);
			}
		}

		/// <summary>
		/// Stores the content through the repository, not in the case data folders.
		/// </summary>
		public static void SaveStream(ArtifactRecord record, System.IO.Stream stream)
		{
			AppServices.Repository.WriteStream(Tuple.Create<ArtifactRecord, System.IO.Stream>(record, stream), false);
		}

		public static FilePathPair CreateCaseItemFromBytes(IProfile profile, CaseDataItemType itemType, string extension, byte[] data)
		{
			return CreateCaseItemFromBytesById(((IKeyAbstraction)profile).Id, itemType, extension, data);
		}

		/// <summary>
		/// The temporary stream is disposed after writing, but the returned paths still refer to
		/// the written file.
		/// </summary>
		public static FilePathPair CreateCaseItemFromBytesById(int profileId, CaseDataItemType itemType, string extension, byte[] data)
		{
			FilePathPair result;
			using (MemoryStream stream = new MemoryStream(data))
			{
				result = WriteItem(new StreamDataItem
				{
					SortOrder = profileId,
					ItemType = itemType,
					Description = extension,
					Data = stream
				});
			}
			return result;
		}

		/// <summary>
		/// A null or zero-length stream returns FilePathPair.Empty without consuming an index.
		/// Length and Position are read, so the stream must be seekable. Copying starts at the
		/// current position, and that position is restored afterwards so the caller can read the
		/// same data again.
		/// </summary>
		private static FilePathPair WriteItem(StreamDataItem item)
		{
			System.IO.Stream data = item.Data;
			if (data == null || data.Length == 0)
			{
				return FilePathPair.Empty;
			}
			FilePathPair filePathPair = AllocateItemPath(item);
			long position = data.Position;
			using (Stream stream = File.OpenWrite((string)filePathPair.FullFilePath))
			{
				data.CopyTo(stream);
			}
			data.Position = position;
			return filePathPair;
		}
	}
}
