/*
 * Recognizes Telegram data for the messenger search: each file given to LoadProfiles yields one
 * profile when its name matches the text from ProfileHelper.TransformText and its content passes
 * the SQLite header check, and nothing otherwise.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class DatabaseAnalyzer : MessengerSearcherAltBase
{
	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 3,
				Minor = 8,
				Build = 0,
				Version = 1
			};
		}
	}

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Telegram;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		// The name test runs first, so the header check reads only files whose name already
		// matches; being an iterator, neither test runs until the result is enumerated.
		if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 2)) && SqliteHeaderCheck.IsSqliteFile(file))
		{
			// All four string arguments are empty, so no account name is attached.
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	private const string DatabaseFileName = "db.dat";
}
