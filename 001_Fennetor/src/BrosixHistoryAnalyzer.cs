/*
 * Detects messenger history folders during the directory walk. Each visited directory yields one
 * profile, with empty account fields, when its full path ends with the marker and at least one
 * history file exists anywhere beneath it.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class BrosixHistoryAnalyzer : MessengerSearcherBase
{
	/// <summary>
	/// Matched against the end of the full path, so the visited folder must be named "1" and sit
	/// directly inside "Brosix".
	/// </summary>
	private const string FolderMarker = "Brosix\\1";

	private const string HistoryExtension = ".his";

	internal const string HistorySearchPattern = "*.his";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.Brosix;
	}

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (this.IsHistoryDirectory(directory))
		{
			yield return ImProfileFactory.CreateFromDirectory(this, directory, context, "", "");
		}
	}

	private bool IsHistoryDirectory(DirectoryInfo directory)
	{
		// The path test runs first, so the recursive file search happens only for folders whose
		// path already matches.
		return NameMatcher.EndsWith(directory.FullName, FolderMarker) && Enumerable.Any<string>(directory.GetFileNames(HistorySearchPattern, SearchOption.AllDirectories));
	}
}
