/*
 * Yields one ImPlus profile built from the file when its name equals the text
 * ProfileHelper.TransformText returns for argument 11, and yields nothing otherwise.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;

internal sealed class ImPlusProfileSource : MessengerSearcherAltBase
{
	private const string DatabaseFileName = "IMPLUS_DB";

	public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType()
	{
		return EvidenceCenter.Base.Analyzers.Messenger.MessengerType.ImPlus;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, Fennetor.IO.DirectoryInfo directory, Fennetor.IO.FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		int i = 11;
		// The ordinal, case-insensitive comparison matches names that differ only in letter case
		// and applies no culture rules, unlike the NameMatcher check used by the other sources.
		if (file.Name.Equals(ProfileHelper.TransformText("", i), StringComparison.OrdinalIgnoreCase))
		{
			yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
		}
	}

	public ImPlusProfileSource()
	{
	}
}
