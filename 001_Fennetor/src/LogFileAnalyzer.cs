/*
 * Per-file analyzer for the LogMe messenger type. Each file passed in by the base class is tested
 * by two NameMatcher checks on its name. A file that passes yields one profile.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class LogFileAnalyzer : MessengerSearcherAltBase
{
	private const string LogExtension = ".log";

	private const string NameSeparator = "#";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.LogMe;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (NameMatcher.StartsWith(file.Name, LogExtension) && NameMatcher.EndsWith(file.Name, NameSeparator))
		{
			// Only the last extension is removed: "alice.old.txt" becomes "alice.old".
			string accountName = Path.GetFileNameWithoutExtension(file.Name);
			// Only the account name is filled in; the other three profile fields stay empty.
			yield return ImProfileFactory.CreateFromFile(this, file, context, accountName, "", "", "");
		}
	}
}
