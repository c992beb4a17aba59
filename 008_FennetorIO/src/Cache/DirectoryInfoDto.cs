/*
 * Represents a directory as a row of the FileSystemEntry table and rebuilds it from that row. A
 * live DirectoryInfo is copied in through the constructor, and FieldsToStore and GetValuesToStore
 * write it position by position. InitializeByReader reads the row back by column name and can
 * attach a file system. Child counts are cached, with -1 meaning not yet known. Whatever the
 * cached row cannot answer, such as counts, deletion, the parent or recursive listings, goes to a
 * live instance that is created lazily by Instance.
 */
using System.Data;
using System.IO;
using Fennetor.IO.Handles;
using System;
using System.Collections.Generic;
using System.Linq;
using static Fennetor.IO.Interfaces.IoModels;
using Fennetor.IO.Model;
using EvidenceCenter.Database;

namespace Fennetor.IO.Cache
{
	public sealed class DirectoryInfoDto : DirectoryInfo, IDbRecord, IRecordInitializer<DirectoryInfoDto>
	{
		private const string EntryTableName = "FileSystemEntry";

		/// <summary>
		/// The live directory is built once from the path and native addresses and then reused
		/// until Dispose clears it. Every member that needs data the row lacks goes through this
		/// property.
		/// </summary>
		private DirectoryInfo Instance => dirInfo ??= Model.DirectoryInfoModel.CreateBypassInstanceCache(FullPath, NativeAddress, NativeParentAddress);

		/// <summary>
		/// While the field is -1, the live instance is asked once and its answer is kept, so later
		/// reads return that first value.
		/// </summary>
		public override long SubFilesCount { // because of VFS, which can return different counts on different invocations
			get {
				if (_subFilesCount >= 0) {
					return _subFilesCount;
				}
				return _subFilesCount = Instance.SubFilesCount;
			}
		}

		public override long SubDirsCount { // because of VFS, which can return different counts on different invocations
			get {
				if (_subDirsCount >= 0) {
					return _subDirsCount;
				}
				return _subDirsCount = Instance.SubDirsCount;
			}
		}

		private bool IsDeleted => EnumExtensions.HasFlag(allocationType, FileAllocationType.Deleted | FileAllocationType.Recycled);

		public override bool? IsDuplicate  { get; set; }

		public int Id { get; set; }

		public string TableName => EntryTableName;

		public string SliceCriterion => "Id = @Id";

		public string IdNameQualified => _idNameQualified;

		/// <summary>
		/// Loading selects this as "FileSystemEntry.Id as Id", so InitializeByReader can read the
		/// column plainly as "Id".
		/// </summary>
		private readonly string _idNameQualified = EntryTableName + ".Id";

		/// <summary>
		/// The load list is the 21 stored columns plus the aliased Id, 22 names in all.
		/// </summary>
		public IList<string> GetFieldsToLoad(DbEngine dbEngine) =>
			FieldsToStore.Append(_idNameQualified + " as Id").ToList();

		/// <summary>
		/// Order matters: GetValuesToStore must supply its values in exactly this order, and the
		/// index comments mark each position.
		/// </summary>
		private static readonly string[] FieldsToStore = 
		{
			/*0*/"Name",
			/*1*/"FullName",
			/*2*/"NativeAddr",
			/*3*/"NativeParentAddr",
			/*4*/"CreationTime",
			/*5*/"LastWriteTime",
			/*6*/"LastAccessTime",
			/*7*/"LastMetaStatusChange",
			/*8*/"MftCreationTime",
			/*9*/"MftLastWriteTime",
			/*10*/"MftLastAccessTime",
			/*11*/"MftLastMetaStatusChange",
			/*12*/"DeletionTime",
			/*13*/"BackupTime",
			/*14*/"IsDeleted",
			/*15*/"AllocationType",
			/*16*/"IsReparsePoint",
			/*17*/"IsFolder",
			/*18*/"SubDirsCount",
			/*19*/"SubFilesCount",
			/*20*/"IsDuplicate"
		};

		public IList<string> GetFieldsToStore(DbEngine dbEngine) =>
			FieldsToStore;

		/// <summary>
		/// Child counts are stored as they stand, so a count never computed is written as -1.
		/// IsFolder is always true for this type, and timestamps go through ToUnixTimestamp.
		/// </summary>
		public IList<object> GetValuesToStore(DbEngine dbEngine) => new object[]
		{
			Name,
			Path.ExtractRelativePath(FullName),	// path, relative to the cache root
			NativeAddress,
			NativeParentAddress,
			CreationTimeUtc.ToUnixTimestamp(),
			LastWriteTimeUtc.ToUnixTimestamp(),
			LastAccessTimeUtc.ToUnixTimestamp(),
			LastFileMetadataStatusChangeUtc.ToUnixTimestamp(),
			MftCreationTimeUtc.ToUnixTimestamp(),
			MftLastWriteTimeUtc.ToUnixTimestamp(),
			MftLastAccessTimeUtc.ToUnixTimestamp(),
			MftLastFileMetadataStatusChangeUtc.ToUnixTimestamp(),
			DeletionTimeUtc.ToUnixTimestamp(),
			BackupTimeUtc.ToUnixTimestamp(),
			IsDeleted,
			(uint)allocationType,
			isReparsePoint,
			true,
			_subDirsCount,
			_subFilesCount,
			IsDuplicate,
		};

		/// <summary>
		/// -1 means unknown. The listing methods use the cached path only once _subDirsCount is 0
		/// or more.
		/// </summary>
		private long _subFilesCount = -1;
		private long _subDirsCount = -1;

		public DirectoryInfoDto()
		{
		}

		public DirectoryInfoDto(string fullpath) : base(fullpath)
		{
		}

		/// <summary>
		/// Copies metadata only and keeps no reference to dirInfo, so Instance later builds its own
		/// live object. Child counts stay at -1.
		/// </summary>
		public DirectoryInfoDto(DirectoryInfo dirInfo)
		{
			name = dirInfo.Name;
			allocationType = dirInfo.AllocationType;
			FullPath = dirInfo.FullName;
			NativeAddress = dirInfo.NativeAddress;
			NativeParentAddress = dirInfo.NativeParentAddress;
			BackupTimeUtc = dirInfo.BackupTimeUtc;
			DeletionTimeUtc = dirInfo.DeletionTimeUtc;
			CreationTimeUtc = dirInfo.CreationTimeUtc;
			LastWriteTimeUtc = dirInfo.LastWriteTimeUtc;
			LastAccessTimeUtc = dirInfo.LastAccessTimeUtc;
			LastFileMetadataStatusChangeUtc = dirInfo.LastFileMetadataStatusChangeUtc;
			MftCreationTimeUtc = dirInfo.MftCreationTimeUtc;
			MftLastWriteTimeUtc = dirInfo.MftLastWriteTimeUtc;
			MftLastAccessTimeUtc = dirInfo.MftLastAccessTimeUtc;
			MftLastFileMetadataStatusChangeUtc = dirInfo.MftLastFileMetadataStatusChangeUtc;
			IsDuplicate = dirInfo.IsDuplicate;
			isReparsePoint = dirInfo.IsReparsePoint();
		}

		/// <summary>
		/// Same copy as the other constructor, then inum replaces the copied native address.
		/// </summary>
		public DirectoryInfoDto(ulong inum, DirectoryInfo dirInfo) : this(dirInfo)
		{
			NativeAddress = inum;
		}

		/// <summary>
		/// Returns null when fs is null or LookupImpl declines, which tells the caller there is no
		/// cached answer. Pattern filtering happens only after the children are fetched.
		/// </summary>
		public static IEnumerable<DirectoryInfo> LookupChildrenDirs(IFileSystem fs, ulong nativeAddress, string pattern, SearchOption searchOption)
		{
			if (fs == null)
			{
				return null;
			}
			var dirs = LookupImpl(nativeAddress, searchOption,
				() => FileSystemCacheHelper.GetDirectories(nativeAddress, fs)
			);
			if (dirs == null)
			{
				return null;
			}
			return BaseDirectoryInfoModel.FilterByPattern(dirs, pattern);
		}

		public static IEnumerable<FileInfo> LookupChildrenFiles(IFileSystem fs, ulong nativeAddress, string pattern, SearchOption searchOption)
		{
			if (fs == null)
			{
				return null;
			}
			var fileWalkOptions = new FileInfoDtoParams(fs, FileWalkFlagEnum.None);
			var files = LookupImpl(nativeAddress, searchOption,
				() => FileSystemCacheHelper.GetFiles(nativeAddress, fs, fileWalkOptions)
			);
			if (files == null)
			{
				return null;
			}
			return BaseDirectoryInfoModel.FilterByPattern(files, pattern);
		}

		/// <summary>
		/// Columns are read by name, so their order in the query does not matter. Counts read here
		/// may be -1. Returns this so the initializer can be used in one expression.
		/// </summary>
		public DirectoryInfoDto InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg) {
			Id	= reader.GetInt("Id");
			name	= reader.GetString("Name");
			FullPath	= reader.GetString("FullName");
			NativeAddress	= (ulong)reader.GetLong("NativeAddr");
			NativeParentAddress	= (ulong)reader.GetLong("NativeParentAddr");
			allocationType	= (FileAllocationType)reader.GetInt("AllocationType");
			IsDuplicate	= reader.GetNullableBool("IsDuplicate");
			_subDirsCount	= reader.GetLong("SubDirsCount");
			_subFilesCount	= reader.GetLong("SubFilesCount");
			isReparsePoint	= reader.GetBool("IsReparsePoint");
			BackupTimeUtc	= reader.GetDateTimeFromTicks("BackupTime");
			DeletionTimeUtc	= reader.GetDateTimeFromTicks("DeletionTime");
			CreationTimeUtc	= reader.GetDateTimeFromTicks("CreationTime");
			LastWriteTimeUtc	= reader.GetDateTimeFromTicks("LastWriteTime");
			LastAccessTimeUtc	= reader.GetDateTimeFromTicks("LastAccessTime");
			LastFileMetadataStatusChangeUtc	= reader.GetDateTimeFromTicks("LastMetaStatusChange");
			MftCreationTimeUtc	= reader.GetDateTimeFromTicks("MftCreationTime");
			MftLastWriteTimeUtc	= reader.GetDateTimeFromTicks("MftLastWriteTime");
			MftLastAccessTimeUtc	= reader.GetDateTimeFromTicks("MftLastAccessTime");
			MftLastFileMetadataStatusChangeUtc = reader.GetDateTimeFromTicks("MftLastMetaStatusChange");

			InitializeByArg(additionalArg);
			return this;
		}

		/// <summary>
		/// With an IFileSystem, the stored relative path becomes a full path again and the file
		/// system is attached, which lets the listing methods use the cache. With null or any other
		/// type, the path stays as loaded and FileSystem is left unset.
		/// </summary>
		private void InitializeByArg(object pathOrFileSystem) {
			switch (pathOrFileSystem)
			{
				case IFileSystem fileSystem:
					FullPath = fileSystem.GetFullPathForCacheEntry(FullPath);
					FileSystem = fileSystem;
					break;
				case null:
					return;
			}
		}

		/// <summary>
		/// Deletion always acts on the live instance, creating it if needed.
		/// </summary>
		public override void Delete() =>
			Instance?.Delete();

		/// <summary>
		/// Reports existence without checking the disk.
		/// </summary>
		public override bool Exists => true;

		public override bool IsReparsePoint() => isReparsePoint;

		public override string Name => name;

		public override string FullName => FullPath;

		public override FileAllocationType AllocationType => allocationType;

		/// <summary>
		/// With a nonzero parent address, the parent is rebuilt from the cache using the directory
		/// part of FullName. If the address is 0, or the cache returns null, the live instance's
		/// Parent is used.
		/// </summary>
		public override DirectoryInfo Parent =>
			(NativeParentAddress > 0 
				? Interfaces.IoModels.DirectoryInfoModel.CreateFromCache(Path.GetDirectoryName(FullName), NativeParentAddress, 0) 
				: null) ?? Instance.Parent;

		private DirectoryInfo dirInfo;
		private bool isReparsePoint;
		private string name;
		private FileAllocationType allocationType;

		/// <summary>
		/// Releases only the live instance. The cached metadata stays usable, and Instance
		/// recreates the live object on next access.
		/// </summary>
		public override void Dispose() {
			dirInfo?.Dispose();
			dirInfo = null;
		}

		/// <summary>
		/// The cache is tried only when counts are known and a file system is attached. In every
		/// other case, including a null from LookupImpl, the live instance does the enumeration.
		/// </summary>
		public override IEnumerable<DirectoryInfo> GetDirectoriesImpl(string pattern, SearchOption searchOption)
		{
			IEnumerable<DirectoryInfoDto> dirs = null;
			if (_subDirsCount >= 0 && FileSystem != null)
			{
				dirs = LookupImpl<DirectoryInfoDto>(NativeAddress, searchOption, GetDirectories);
			}
			if (dirs == null)
			{
				return Instance.GetDirectoriesImpl(pattern, searchOption);
			}
			return BaseDirectoryInfoModel.FilterByPattern(dirs, pattern);
		}

		public override IEnumerable<FileInfo> GetFilesImpl(string pattern, SearchOption searchOption)
		{
			IEnumerable<FileInfoDto> files = null;
			// Uses the same gate as the directory listing, which checks the subdirectory count.
			if (_subDirsCount >= 0 && FileSystem != null)
			{
				var fileWalkOptions = new FileInfoDtoParams(FileSystem, FileWalkFlagEnum.None);
				files = LookupImpl(NativeAddress, searchOption,
					() => FileSystemCacheHelper.GetFiles(NativeAddress, FileSystem, fileWalkOptions)
				);
			}
			if (files == null)
			{
				return Instance.GetFilesImpl(pattern, searchOption);
			}
			return BaseDirectoryInfoModel.FilterByPattern(files, pattern);
		}

		/// <summary>
		/// Pairs the row Id with the current counts, passing -1 on as is.
		/// </summary>
		public ChildrenCounts GetChildrenCounts() => new ChildrenCounts(Id, _subDirsCount, _subFilesCount);

		/// <summary>
		/// A null result means the cache cannot serve the request: either there is no native
		/// address (0) or the search is recursive. For example, address 42 with TopDirectoryOnly
		/// calls getList, while AllDirectories returns null.
		/// </summary>
		private static IEnumerable<T> LookupImpl<T>(ulong nativeAddress, SearchOption searchOption, Func<IEnumerable<T>> getList)
		{
			if (nativeAddress == 0)
			{
				return null;
			}
			if (searchOption == SearchOption.AllDirectories)
			{
				return null;
			}

			return getList();
		}


		/// <summary>
		/// After this call both counts are 0 or more, so the listing methods can use the cache. For
		/// example, UpdateCounts(0, 3) enables it.
		/// </summary>
		public void UpdateCounts(int dirsCount, int filesCount)
		{
			_subDirsCount = dirsCount;
			_subFilesCount = filesCount;
		}

		private IEnumerable<DirectoryInfoDto> GetDirectories()
		{
			return FileSystemCacheHelper.GetDirectories(NativeAddress, FileSystem);
		}
	}
}
