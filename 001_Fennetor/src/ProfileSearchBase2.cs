/*
 * Decides whether a file matches one of the profile-search heuristics and, at the first heuristic
 * that matches, returns whatever the subclass's CollectProfiles yields for that file and folder.
 * LoadProfiles walks ProfileSearchHeuristic.ToHeuristicsList() in order. Each heuristic's
 * file-name and folder-name rules must pass before its content is checked. The content check
 * either opens the file as SQLite and tests tables, or opens a read stream and tests validators or
 * header bytes. Small nested context classes carry the name, database or stream into the
 * predicates given to Any.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvidenceCenter.Base.Analyzers;
using DirectoryInfo = Fennetor.IO.DirectoryInfo;
using FileInfo = Fennetor.IO.FileInfo;
using FileStream = Fennetor.IO.FileStream;

internal abstract class ProfileSearchBase2<TProfile> : TypedProfileBase<TProfile> where TProfile : IProfile
{
	private sealed class FilenameMatchContext
	{
		public string FileName;

		public ProfileSearchBase2<TProfile> Owner;

		public string FolderName;

		public Func<FilenameHeuristic, bool> TailFilter;

		public Func<FilenameHeuristic, bool> PrefixFilter;

		internal bool MatchesSuffix(FilenameHeuristic heuristic)
		{
			return ProfileSearchBase2<TProfile>.MatchesFilename(heuristic, FileName, (IProfileSearchStrategy)Owner);
		}

		internal bool MatchesPrefix(FilenameHeuristic heuristic)
		{
			return ProfileSearchBase2<TProfile>.MatchesFilename(heuristic, FolderName, (IProfileSearchStrategy)Owner);
		}
	}

	private sealed class SqliteFileMatchContext
	{
		public SqliteDatabase Database;

		internal bool MatchesDatabase(SQLiteFileHeuristic heuristic)
		{
			return ProfileSearchBase2<TProfile>.MatchesSqliteFile(heuristic, Database);
		}
	}

	private sealed class StreamMatchContext
	{
		public FileStream Content;

		internal bool MatchesValidator(Func<Stream, bool> validator)
		{
			return validator(Content);
		}

		internal bool MatchesHeaderBytes(byte[] header)
		{
			return ProfileSearchBase2<TProfile>.MatchesHeader(header, Content);
		}
	}

	/// <summary>
	/// Called only after a heuristic matches, and its sequence is returned unchanged to the caller
	/// of LoadProfiles.
	/// </summary>
	protected abstract IEnumerable<TProfile> CollectProfiles(IVolume context, FileInfo file, DirectoryInfo directory);

	protected ProfileSearchBase2()
	{
	}

	/// <summary>
	/// Returns an empty sequence when no heuristic matches; the stream or database opened for a
	/// heuristic is disposed in a finally block, including on the early returns.
	/// </summary>
	protected sealed override IEnumerable<TProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		FilenameMatchContext nameContext = new FilenameMatchContext();
		nameContext.Owner = this;
		nameContext.FileName = ((FileSystemInfo)file).Name;
		nameContext.FolderName = ((FileSystemInfo)directory).Name;
		// These flags remember a failed open, so later heuristics skip content checks instead of
		// retrying the file.
		bool streamUnavailable = false;
		bool databaseUnavailable = false;
		foreach (var current in ProfileSearchHeuristic.ToHeuristicsList())
		{
			IList<FilenameHeuristic> filenameHeuristics = current.FilenameHeuristics;
			Func<FilenameHeuristic, bool> predicate;
			// An empty file-name list places no constraint on the name; the same holds for the
			// folder-name list below.
			if (filenameHeuristics.Count > 0)
			{
				// The delegate is built once on first use and then reused for every later
				// heuristic.
				predicate = nameContext.TailFilter;
				if (predicate == null)
				{
					nameContext.TailFilter = (predicate = new Func<FilenameHeuristic, bool>(nameContext.MatchesSuffix));
				}
				if (!filenameHeuristics.Any(predicate))
				{
					continue;
				}
			}
			IList<FilenameHeuristic> folderNameHeuristics = current.FolderNameHeuristics;
			if (folderNameHeuristics.Count > 0)
			{
				predicate = nameContext.PrefixFilter;
				if (predicate == null)
				{
					nameContext.PrefixFilter = (predicate = new Func<FilenameHeuristic, bool>(nameContext.MatchesPrefix));
				}
				if (!folderNameHeuristics.Any(predicate))
				{
					continue;
				}
			}
			if (current.IsSqlite)
			{
				// A stream that failed to open also stops SQLite heuristics, not only database
				// failures.
				if (streamUnavailable || databaseUnavailable)
				{
					continue;
				}
				SqliteFileMatchContext sqliteContext = new SqliteFileMatchContext();
				sqliteContext.Database = SqliteDatabase.OpenFileWithOptions(file, options);
				try
				{
					if (sqliteContext.Database == null)
					{
						databaseUnavailable = true;
						continue;
					}
					if (current.DbHeuristics.Any(new Func<SQLiteFileHeuristic, bool>(sqliteContext.MatchesDatabase)))
					{
						return CollectProfiles(context, file, directory);
					}
				}
				finally
				{
					if (sqliteContext.Database != null)
					{
						sqliteContext.Database.Dispose();
					}
				}
			}
			else
			{
				if (streamUnavailable)
				{
					continue;
				}
				bool hasValidators = current.Validators.Count > 0;
				bool hasHeaders = current.Headers.Count > 0;
				// A non-SQLite heuristic with neither validators nor headers matches on its name
				// rules alone, without opening the file.
				if (!hasValidators && !hasHeaders)
				{
					return CollectProfiles(context, file, directory);
				}
				StreamMatchContext streamContext = new StreamMatchContext();
				// A fresh stream is opened for each heuristic that reaches this point.
				streamContext.Content = file.OpenRead();
				try
				{
					if (streamContext.Content == null)
					{
						streamUnavailable = true;
						continue;
					}
					// When validators exist the headers are never consulted, even if every
					// validator rejects the stream.
					if (hasValidators)
					{
						if (current.Validators.Any(new Func<Func<Stream, bool>, bool>(streamContext.MatchesValidator)))
						{
							return CollectProfiles(context, file, directory);
						}
					}
					else if (current.Headers.Any(new Func<byte[], bool>(streamContext.MatchesHeaderBytes)))
					{
						return CollectProfiles(context, file, directory);
					}
				}
				finally
				{
					if (streamContext.Content != null)
					{
						((IDisposable)streamContext.Content).Dispose();
					}
				}
			}
		}
		return Enumerable.Empty<TProfile>();
	}

	/// <summary>
	/// Used for both file and folder names; an empty name, or a heuristic with neither prefix nor
	/// tail, never matches. For example, prefix "cache", tail ".db" and name "cache_01.db" pass
	/// StartsWith and then EndsWith, giving true.
	/// </summary>
	internal static bool MatchesFilename(FilenameHeuristic heuristic, string name, IProfileSearchStrategy source)
	{
		if (string.IsNullOrEmpty(name))
		{
			return false;
		}
		string tail = heuristic.Tail;
		string prefix = heuristic.Prefix;
		bool noTail = string.IsNullOrEmpty(tail);
		bool noPrefix = string.IsNullOrEmpty(prefix);
		if (noTail && noPrefix)
		{
			return false;
		}
		// A positive FilenameLength switches to whole-name equality with Tail and ignores Prefix;
		// the length value itself is not compared.
		bool hasLength = heuristic.FilenameLength > 0;
		if (hasLength)
		{
			if (noTail)
			{
				return false;
			}
			return NameMatcher.AreEqual(name, tail);
		}
		if (!noPrefix && !NameMatcher.StartsWith(name, prefix))
		{
			return false;
		}
		if (noTail)
		{
			return true;
		}
		return NameMatcher.EndsWith(name, tail);
	}

	/// <summary>
	/// Every listed table must pass; an empty table list is treated as no match rather than as a
	/// vacuous match.
	/// </summary>
	internal static bool MatchesSqliteFile(SQLiteFileHeuristic heuristic, SqliteDatabase database)
	{
		var tables = heuristic.Tables;
		if (tables.Count == 0)
		{
			return false;
		}
		foreach (SQLiteHeuristic table in tables)
		{
			string tableName = table.TableName;
			if (!database.ContainsTable(tableName))
			{
				return false;
			}
			IList<string> columns = table.Columns;
			// A missing or empty column list requires only that the table exists.
			if (columns != null && columns.Count > 0 && !database.ContainsAllTables(tableName, columns.ToArray()))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Seeks to the start so that each header is compared against the first bytes regardless of
	/// earlier reads. With a 4-byte header and a 3-byte file, Read returns 3, so the result is
	/// false.
	/// </summary>
	internal static bool MatchesHeader(byte[] header, FileStream stream)
	{
		((Stream)stream).Seek(0L, SeekOrigin.Begin);
		byte[] array = new byte[header.Length];
		// A single Read call is made, so a read that returns fewer bytes than requested counts as
		// a mismatch.
		if (((Stream)stream).Read(array, 0, array.Length) == array.Length)
		{
			return EndianConverter.ArraysEqual(array, header);
		}
		return false;
	}
}
