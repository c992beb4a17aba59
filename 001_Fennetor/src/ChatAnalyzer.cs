/*
 * Finds chat databases inside directories whose name matches a pattern from
 * ProfileHelper.TransformText. Each file there whose name contains 32 hex digits is checked with
 * SqliteDatabase.FileContainsTableMatching, and every file that passes yields one file-based
 * profile. The name regex is built once in the static constructor and shared by all instances.
 */
#define INLINE_ATTRIBUTE
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ChatAnalyzer : MessengerSearcherBase
{
	private static readonly Regex r_AccountFolderRegex;

	static ChatAnalyzer()
	{
		// The match is unanchored, so a name that merely contains 32 consecutive hex digits, such
		// as a prefix plus 32 hex characters plus an extension, also matches.
		r_AccountFolderRegex = new Regex("[0-9a-fA-F]{32}", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Compiled);
	}

	public ChatAnalyzer()
	{
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Skype;
	}

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume directoryPath, DirectoryInfo path, IList<string> basePaths, int level, IList<IProfile> generatedProfiles, ITaskLogger errorNotificator)
	{
		if (NameMatcher.IsMatch(path.Name, ProfileHelper.TransformText("", 6)))
		{
			foreach (FileInfo database in GetDatabases(path, errorNotificator))
			{
				// Each file is disposed when enumeration moves past its profile or stops early.
				using (database)
				{
					yield return ImProfileFactory.CreateFromFile(this, database, directoryPath, "", "", "", "");
				}
			}
		}
	}

	private IEnumerable<FileInfo> GetDatabases(DirectoryInfo directory, ITaskLogger logger)
	{
		return CollectionHelper.Filter<FileInfo>(directory.GetFiles("*"), file =>
		{
			if (r_AccountFolderRegex.Match(file.Name).Success)
			{
				return SqliteDatabase.FileContainsTableMatching(file, "Chat1", new string[1]
				{
					"Database"
				}, logger);
			}
			return false;
		});
	}

	internal const string ChatSourceId = "Chat1";

	private const string r_NameOfUnexpectedFileDatabase = "Database";

	private const string r_NameOfUnexpectedFileStatusMessage = "StatusMessage";

	private const string r_AccountFolderPattern = "[0-9a-fA-F]{32}";
}
