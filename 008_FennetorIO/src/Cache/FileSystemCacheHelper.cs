/*
 * Static helpers over the SQL cache that each file system exposes through its DbCacheInstance.
 * They look up directory, file and child-count rows by native address, optionally narrowed by
 * parent address, and pick one row when several match. They also write child counts and duplicate
 * flags inside a transaction the caller supplies. Hash descriptor ID lists are stored as a string
 * such as "(3)(7)"; DescriptorsToString and WrapDescriptorId write that form and
 * ReadHashDescriptors reads it back.
 */
using EvidenceCenter.Database.Sqlite;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Fennetor.Core.Logging;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Handles;
using Fennetor.IO.Hash;
using static Fennetor.IO.Interfaces.IoModels;
using Newtonsoft.Json.Linq;

// ReSharper disable InconsistentNaming

namespace Fennetor.IO.Cache
{
	public static class FileSystemCacheHelper
	{
		private const char DESCRIPTOR_OPEN_CHAR = '(';
		private const char DESCRIPTOR_CLOSE_CHAR = ')';

		/// <summary>
		/// Captures the digits inside each pair of parentheses, so "(3)(7)" yields the groups "3"
		/// and "7".
		/// </summary>
		private static readonly Regex IdsParser = new Regex(@"\((\d+)\)", RegexOptions.Compiled);

		/// <summary>
		/// IsFolder is filled with (short)1 for directory rows and (short)0 for file rows by the
		/// enumeration helpers below.
		/// </summary>
		private const string NativeParentAndIsFolder = "NativeParentAddr = {0} AND IsFolder = {1}";
		private const string NativeAddrAndParent = "NativeAddr = {0} AND NativeParentAddr = {1}";

		/// <summary>
		/// The order of these names must match the value array in UpdateChildrenCounts: directory
		/// count first, then file count.
		/// </summary>
		private static readonly string[] ChildCounts = {
			nameof( ChildrenCounts.SubDirsCount ),
			nameof( ChildrenCounts.SubFilesCount )
		};

		private static readonly string[] IsSimilar = {
			nameof( DirectoryInfoDto.IsDuplicate )
		};

		/// <summary>
		/// Used when GetChildrenCounts has no parent address, so rows sharing a NativeAddr are
		/// ordered by the IsDeleted column before one is taken.
		/// </summary>
		private static readonly SortKey FileSystemEntryCountsChildrenFilter = new SortKey( Guid.Empty, "IsDeleted", true );

		public static IFileSystem GetFileSystem( string path ) => FileSystemCacheModel.GetFileSystem( path );

		public static void UpdateChildrenCounts( IDbTransaction transaction, FsDatabaseInstance dbInstance, ChildrenCounts childrenCounts, long dirs, long files )
			=> dbInstance.ModelHelper.InsertFieldValues( transaction, childrenCounts, ChildCounts, new object[] { dirs, files } );

		public static void UpdateDuplicateFlag(
			IDbTransaction transaction,
			FsDatabaseInstance dbInstance,
			DirectoryInfoDto dirToUpdateStatus,
			bool?           isDuplicate
		) {
			// Nullable.Equals counts null and null as equal, so an unchanged value, including null
			// to null, causes no database write.
			if ( Nullable.Equals( dirToUpdateStatus.IsDuplicate, isDuplicate ) ) {
				return;
			}

			// The DTO is updated before the write so the in-memory object matches the stored flag.
			dirToUpdateStatus.IsDuplicate = isDuplicate;

			dbInstance.ModelHelper.InsertFieldValues( transaction, dirToUpdateStatus, IsSimilar, new object[] { isDuplicate } );
		}

		public static void InsertItems< T >(
			IDbTransaction            transaction,
			FsDatabaseInstance           dbInstance,
			IEnumerable< T >          items
		) where T : class, IDbRecord => dbInstance.ModelHelper.InsertEnumerableInTransaction( transaction, items );

		public static void InsertItems(
			IBasicLogger              logger,
			IDbTransaction            transaction,
			FsDatabaseInstance           dbInstance,
			IReadOnlyList< Relation > relations,
			HashSet< UInt64 >         relationNodes
		) => FileSystemEntryRelations.CreateRelations( logger, transaction, dbInstance, relations, relationNodes );

		/// <summary>
		/// For id 42 this returns "(42)"; the invariant culture keeps the digits in the form
		/// IdsParser expects.
		/// </summary>
		public static string WrapDescriptorId( int id )
			=> DESCRIPTOR_OPEN_CHAR + id.ToString( CultureInfo.InvariantCulture ) + DESCRIPTOR_CLOSE_CHAR;

		public static IEnumerable< int > ReadHashDescriptors( IDataReader reader ) {
			var ids = reader.GetString( "HashDescriptorIds" );

			// A null or empty column yields no ids. A token too large for int fails TryParse and
			// is skipped, so "(1)(99999999999)" yields only 1.
			if ( !string.IsNullOrEmpty( ids ) ) {
				foreach ( Match match in IdsParser.Matches( ids ) ) {
					if ( int.TryParse( match.Groups[ 1 ].Value, out var idAsInt ) ) {
						yield return idAsInt;
					}
				}
			}
		}

		public static string DescriptorsToString( List< int > ids ) {
			// An empty list gives string.Empty, which ReadHashDescriptors reads back as no ids;
			// [3, 7] gives "(3)(7)".
			if ( !ids.Any() ) {
				return string.Empty;
			}

			var builder = new StringBuilder();
			foreach ( var id in ids ) {
				builder.Append( DESCRIPTOR_OPEN_CHAR ).Append( id ).Append( DESCRIPTOR_CLOSE_CHAR );
			}

			return builder.ToString();
		}

		public static FsDatabaseInstance GetDbInstance( IFileSystem fs ) => fs.DbCacheInstance;

		/// <summary>
		/// Yields null when the file system has no cache instance.
		/// </summary>
		internal static FileHashInfo GetFileHashInfo( UInt64 nativeAddr, IFileSystem fs ) => GetDbInstance( fs )?.ModelHelper.GetElement< FileHashInfo >( null, $"NativeAddr = {nativeAddr}", fs );

		public static DirectoryInfoDto GetDirectory( string path, UInt64 inum, UInt64 parentInum, IFileSystem fs ) {
			IEnumerable< DirectoryInfoDto > foundDirs;

			// Falls to default and returns null when either the cache instance or its ModelHelper
			// is null.
			switch( GetDbInstance( fs )?.ModelHelper ) {
				case var db when db != null:
					// A parentInum of zero means no parent filter; otherwise both NativeAddr and
					// NativeParentAddr must match.
					foundDirs = parentInum > 0 ? db.EnumerateByCriteria< DirectoryInfoDto >( null, string.Format( NativeAddrAndParent, inum, parentInum ), fs ) : db.EnumerateByCriteria< DirectoryInfoDto >( null, $"NativeAddr = {inum}", fs );
					break;

				default:
					return null;
			}

			var list = foundDirs.ToList();

			// GetUnique reads the first element, so it is only called on a non-empty list.
			return list.Any() ? GetUnique( path, list ) : null;
		}

		public static FileInfoDto GetFile( string path, UInt64 inum, UInt64 parentInum, FileInfoDtoParams additionalParams )
		{
			IEnumerable< FileInfoDto > foundFiles;

			switch (GetDbInstance(additionalParams.FileSystem)?.ModelHelper)
			{
				case var db when db != null:
					// File rows are filtered on the same NativeAddr column as directory rows.
					foundFiles = parentInum > 0 ? db.EnumerateByCriteria<FileInfoDto>(null, string.Format(NativeAddrAndParent, inum, parentInum), additionalParams) : db.EnumerateByCriteria<FileInfoDto>(null, $"NativeAddr = {inum}", additionalParams);
					break;

				default:
					return null;
			}

			var list = foundFiles.ToList();

			return list.Any() ? GetUnique(path, list) : null;
		}

		public static FileInfoDto GetFile( string path, FileInfoDtoParams additionalParams )
		{
			var dbInstance = GetDbInstance( additionalParams.FileSystem );
			var db = dbInstance?.ModelHelper;

			if ( db == null )
				return null;

			// A path that ParseNativeFilepath rejects gives null rather than an exception.
			if ( !Utils.ParseNativeFilepath( path, out int _, out var relativePath ) )
				return null;

			// Only the part up to and including the first separator is dropped: "a\b\c.txt"
			// becomes "b\c.txt", and a value with no separator is kept whole before the exact
			// FullName comparison.
			var separatorIndex = relativePath.IndexOfAny( new[] { Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar } );
			if ( separatorIndex != -1 )
				relativePath = relativePath.Substring( separatorIndex + 1 );

			return db.GetElement<FileInfoDto>(null, dbInstance.SqlExpression.Equal(nameof(FileInfoDto.FullName), relativePath, null), additionalParams);
		}

		public static ChildrenCounts GetRootChildrenCounts( FsDatabaseInstance dbInstance )
			=> dbInstance.ModelHelper.GetElement< ChildrenCounts >( new SortKey( Guid.Empty, nameof( ChildrenCounts.Id ), true ), "Id >= 0", null );
		
		public static ChildrenCounts GetChildrenCounts( string path, UInt64 inum, UInt64 parentInum, IFileSystem fs )
		{
			SqlRepository db;

			switch (GetDbInstance(fs))
			{
				case var cacheInstance when cacheInstance != null:
					db = cacheInstance.ModelHelper;
					break;

				default:
					db = null;
					break;
			}

			if (db == null)
				return null;

			// With a parent address, the counts come from the matching directory row, or null if
			// none is found; without one, they come straight from the ChildrenCounts rows for that
			// NativeAddr.
			if (parentInum > 0)
				return GetDirectory( path, inum, parentInum, fs )?.GetChildrenCounts();

			return db.GetElement<ChildrenCounts>(
				FileSystemEntryCountsChildrenFilter,
				$"NativeAddr = {inum}", null
			);
		}
		
		/// <summary>
		/// Resolves several rows that share one native address. A single row is returned as is.
		/// With no path, the first non-deleted row wins. Otherwise rows are matched on FullName
		/// ignoring case: one match is returned, no match returns null even though candidates
		/// exist, and several matches fall back to the first non-deleted among them.
		/// </summary>
		private static T GetUnique<T>(string path, List<T> foundMatches) where T : FileSystemInfo
		{
			if (foundMatches.Count == 1)
				return foundMatches[0];

			Configuration.Logger.Trace("Items with non-unique inum was found, inum: {0}, total matched entries count: {1}", foundMatches[0].NativeAddress, foundMatches.Count);

			if (string.IsNullOrEmpty(path))
			{
				Configuration.Logger.Trace("Filtering by path was skipped");

				return GetFirstNotDeleted(foundMatches);
			}

			var match = foundMatches.Where(x =>
				path.Equals(
					x.FullName,
					StringComparison.InvariantCultureIgnoreCase
				)
			).ToList();

			if (match.Count == 1)
			{
				Configuration.Logger.Trace("Entry was filtered by path [{0}]", path);
				
				return match[0];
			}

			if (match.Count == 0)
			{
				Configuration.Logger.LogMessage("Filtering by path [{0}] was unsuccessful", path);

				return null;
			}

			Configuration.Logger.LogMessage("More than one entry filtered by path [{0}]", path);

			return GetFirstNotDeleted(match);
		}

		private static T GetFirstNotDeleted<T>(List<T> entries) where T : FileSystemInfo
		{
			// Entries are checked in list order, so the result depends on the order the query
			// returned.
			foreach (var entry in entries)
			{
				if (!EnumExtensions.HasFlag(entry.AllocationType, FileAllocationType.Deleted))
					return entry;
			}

			// If every entry is deleted, the first one is still returned; an empty list gives
			// null.
			return entries.FirstOrDefault();
		}

		/// <summary>
		/// These enumeration helpers return null instead of an empty sequence when there is no
		/// cache, and the query results are enumerated lazily by the caller.
		/// </summary>
		internal static IEnumerable< DirectoryInfoDto > GetDirectories( UInt64 parentInum, IFileSystem fs ) => GetDbInstance( fs )?.ModelHelper.EnumerateByCriteria< DirectoryInfoDto >( null, string.Format( NativeParentAndIsFolder, parentInum, (short)1 ), fs );

		public static IEnumerable< FileInfoDto > GetFiles( UInt64 inum, IFileSystem fs, FileInfoDtoParams additionalParams ) => GetDbInstance( fs )?.ModelHelper.EnumerateByCriteria< FileInfoDto >( null, string.Format( NativeParentAndIsFolder, inum, (short)0 ), additionalParams );

		internal static IEnumerable< string > GetDirectoryPaths( UInt64 parentInum, IFileSystem fs ) => GetDbInstance( fs )?.ModelHelper.EnumerateByCriteria< DirectoryInfoDto >( null, string.Format( NativeParentAndIsFolder, parentInum, (short)1 ), fs ).Select(dir => dir.FullName);

		internal static IEnumerable< string > GetFilePaths( UInt64 parentInum, IFileSystem fs, FileInfoDtoParams additionalParams ) => GetDbInstance( fs )?.ModelHelper.EnumerateByCriteria< FileInfoDto >( null, string.Format( NativeParentAndIsFolder, parentInum, (short)0 ), additionalParams ).Select(dir => dir.FullName);

		/// <summary>
		/// Whole seconds since 1970-01-01, with the fraction cut toward zero, so 00:01:30.9 on that
		/// day gives 90 and earlier dates give negative values. The date's Kind is not checked, so
		/// the result counts from UTC only if the caller passes a UTC time.
		/// </summary>
		internal static long ToUnixTimestamp( this DateTime date )
		{
			var utcBase = new DateTime(1970, 1, 1);
			var result = date.Subtract(utcBase);
			return (long)result.TotalSeconds;
		}
	}
}
