/*
 * Reports a profile rooted at the parent of the searched folder. The folder's own name must match
 * a helper-derived pattern, and the folder must contain a subfolder whose name matches that same
 * pattern.
 */
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

internal sealed class LogsProfileProvider : MessengerSearcherBase
{
	internal const string LogsFolderName = "logs";

	private const string UserAssetsFolderName = "userassets";

	public override MessengerType GetMessengerType()
	{
		return MessengerType.SnapchatAndroidNew;
	}

	protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume em, DirectoryInfo path, IList<string> customDatabases, int pPwd, IList<IProfile> foundProfiles, ITaskLogger cancellation)
	{
		if (!NameMatcher.Matches(path.Name, ProfileHelper.TransformText("", 17)))
		{
			yield break;
		}
		// The using block disposes the parent when enumeration finishes or when the caller stops
		// early, because an iterator runs its finally logic when it is disposed.
		using (DirectoryInfo parent = path.Parent)
		{
			if (parent == null)
			{
				yield break;
			}
			// This applies the same derived pattern as the name check, one level further down.
			if (!path.GetDirectoryNames(ProfileHelper.TransformText("", 17)).Any())
			{
				yield break;
			}
			yield return ImProfileFactory.CreateFromDirectory(this, parent, em, "", "");
		}
	}
}
