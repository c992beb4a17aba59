/*
 * Recognizes Hangouts history files for the messenger search. IsHistoryFile checks that a file
 * name starts and ends with transformed text, and LoadProfiles then cuts the account name out of
 * the middle of the file name and yields one profile for it. Files that fail the name test yield
 * nothing.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class HistoryAnalyzer : MessengerSearcherAltBase
{
	public override MessengerType GetMessengerType()
	{
		return MessengerType.Hangouts;
	}

	public override AnalyzerVersion Version
	{
		get
		{
			return new AnalyzerVersion
			{
				Major = 5,
				Minor = 5,
				Version = 1
			};
		}
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		string name = file.Name;
		if (IsHistoryFile(name))
		{
			// Drops the length of the transformed text from both ends: if that text has 3
			// characters and the name has 12, the account is the 6 characters from index 3. A name
			// shorter than twice that length makes Substring throw.
			string account = name.Substring(ProfileHelper.TransformText("", 11).Length, name.Length - ProfileHelper.TransformText("", 11).Length - ProfileHelper.TransformText("", 11).Length);
			yield return ImProfileFactory.CreateFromFile(this, file, context, account, "", "", "");
		}
	}

	private bool IsHistoryFile(string fileName)
	{
		// Both tests use the same transformed text, so a name must begin and end with it.
		return NameMatcher.StartsWith(fileName, ProfileHelper.TransformText("", 0)) && NameMatcher.EndsWith(fileName, ProfileHelper.TransformText("", 0));
	}

	private const string FilePrefix = "history-";

	private const string FileSuffix = "-2.db";

	private const string NamePrefix = "history-";

	private const string NameSuffix = "-2.db";
}
