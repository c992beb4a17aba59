/*
 * Recognizes individual chat log files by name and turns each recognized file into one messenger
 * profile. LoadProfiles is called per file and yields a profile only when IsChatLogFile accepts
 * the file name, which it tests against two compiled regexes in a fixed order.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ChatLogProfile : MessengerSearcherAltBase
{
	private const string DatePattern = "\\d{1,2}\\s\\d{1,2}\\.\\d{1,2}\\.\\d{1,2}\\s(PM|AM)";
	private const string NamedDatePattern = "#(?<name>.+?)\\d{1,2}/\\d{1,2}/\\d{1,2}\\s\\d{1,2}\\.\\d{1,2}\\.\\d{1,2}\\s(PM|AM)";

	private static readonly Regex DateRegex = new Regex(ProfileHelper.TransformText("", 11), RegexOptions.Compiled);
	private static readonly Regex NamedDateRegex = new Regex(ProfileHelper.TransformText("", 11), RegexOptions.Compiled);

	public override MessengerType GetMessengerType() => MessengerType.SignalFiles;

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (IsChatLogFile(file))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	private bool IsChatLogFile(FileInfo file)
	{
		string value = file.Name;
		Match dateMatch = DateRegex.Match(value);
		if (dateMatch.Success)
		{
			// A match on the first regex decides the result on its own: if this name comparison
			// fails, the second regex is never tried and the file is rejected.
			return NameMatcher.AreEqual(value, dateMatch.Value);
		}
		Match namedMatch = NamedDateRegex.Match(value);
		if (namedMatch.Success)
		{
			return NameMatcher.AreEqual(value, namedMatch.Value);
		}
		return false;
	}
}
