/*
 * Yields at most one messenger profile, built from the searched folder. It does so only when the
 * name of the given file matches the pattern that the helper derives; otherwise it yields nothing.
 */
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

internal sealed class CssProfileProvider : MessengerSearcherAltBase
{
	private const string CssFileName = "snak.css";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.SnapchatMac;
	}

	protected override IEnumerable<ImProfile> LoadProfiles(IVolume em, DirectoryInfo path, FileInfo passInfo, IList<string> customDatabases, int pPwd, IList<IProfile> foundProfiles, ITaskLogger cancellation)
	{
		if (!NameMatcher.Matches(passInfo.Name, ProfileHelper.TransformText("", 3)))
		{
			yield break;
		}
		// The profile is built from the directory rather than the matched file, and both trailing
		// string arguments are left empty.
		yield return ImProfileFactory.CreateFromDirectory(this, path, em, "", "");
	}
}
