/*
 * Base for analyzers where a directory is a profile. Subclasses choose the matching directories
 * and supply the folder suffix. One profile is yielded per matching directory, named after the
 * directory minus that suffix.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal abstract class DirectoryAnalyzerBase : MessengerSearcherBase
{
	internal abstract string GetFolderSuffix();

	protected abstract string GetSearchPattern();

	protected abstract bool IsMatchingDirectory(DirectoryInfo directory);

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (IsMatchingDirectory(directory))
		{
			string text = directory.Name;
			int startIndex = 0;
			// Cuts the suffix off the end of the name. For example, "bob.data" with suffix ".data"
			// gives 8 − 5 = 3, so the result is "bob".
			int length = text.Length - GetFolderSuffix().Length;
			yield return ImProfileFactory.CreateFromDirectory(this, directory, context, text.Substring(startIndex, length), "");
		}
	}
}
