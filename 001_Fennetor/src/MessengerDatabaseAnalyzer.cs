/*
 * Picks out Facebook Messenger msys database files and turns each accepted file into one profile.
 * LoadProfiles accepts a file whose name equals the bare prefix. It also accepts one whose name is
 * the prefix followed only by digits, provided the directory's GetFileNames lookup for the bare
 * prefix returns no names. The two helpers are static and keep no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MessengerDatabaseAnalyzer : MessengerSearcherAltBase
{
	private const string ThreadsDbName = "threads_db2";

	internal const string ContactsDbName = "contacts_db2";

	private const string MsysDatabasePrefix = "msys_database_";

	public override AnalyzerVersion Version
	{
		get
		{
			// A new version object is built on each read, so callers never share one instance.
			AnalyzerVersion version = new AnalyzerVersion();
			version.Major = 414;
			version.Minor = 0;
			version.Build = 0;
			version.Version = 1;
			return version;
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override MessengerType GetMessengerType()
	{
		return MessengerType.FacebookMessenger;
	}

	private static bool IsExactDatabaseFile(DirectoryInfo directory, FileInfo file)
	{
		if (!NameMatcher.AreEqual("msys_database_", file.Name))
		{
			return false;
		}
		return !System.Linq.Enumerable.Any<String>(directory.GetFileNames("msys_database_"));
	}

	private static bool IsNumberedDatabaseFile(DirectoryInfo directory, FileInfo file)
	{
		string text = default(string);
		if (NameMatcher.StartsWith(file.Name, "msys_database_"))
		{
			text = file.Name.Substring("msys_database_".Length);
			// The suffix must be non-empty and all digits. "msys_database_123" passes,
			// "msys_database_" leaves an empty suffix and fails, and "msys_database_1a" fails on
			// the letter.
			if (!string.IsNullOrEmpty(text) && System.Linq.Enumerable.All<Char>(text, new Func<char, bool>(char.IsDigit)))
			{
				return !System.Linq.Enumerable.Any<String>(directory.GetFileNames("msys_database_"));
			}
			return false;
		}
		return false;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<String> patterns, Int32 depth, IList<IProfile> existingProfiles, ITaskLogger options)
	{
		// An exact name match is accepted here directly, without the directory lookup that
		// IsExactDatabaseFile adds, while numbered files still depend on that lookup.
		if (NameMatcher.AreEqual("msys_database_", file.Name) || IsExactDatabaseFile(directory, file) || IsNumberedDatabaseFile(directory, file))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}
}
