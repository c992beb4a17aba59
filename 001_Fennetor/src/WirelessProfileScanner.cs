/*
 * Searcher that yields one manual mobile configuration installer profile for a directory. It does
 * so only when NameMatcher finds that the directory, its parent and its grandparent all match the
 * same name. Each failed check ends the iterator early, so nothing is yielded for any other
 * directory.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.DataModel.SystemFiles.Mac;

internal sealed class WirelessProfileScanner : ProfileSearcherBase<WirelessConfigurationProfile>
{
	private const string WlansvcFolder = "Wlansvc";

	private const string ProfilesFolder = "Profiles";

	private const string InterfacesFolder = "Interfaces";

	protected override IEnumerable<WirelessConfigurationProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
	{
		if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 9), directory.Name))
		{
			yield break;
		}
		// The parent and grandparent are disposed when their using blocks end, even after an early
		// yield break. A null parent, as at the volume root, stops the search.
		using (DirectoryInfo parent = directory.Parent)
		{
			if (parent == null || !NameMatcher.AreEqual(ProfileHelper.TransformText("", 9), parent.Name))
			{
				yield break;
			}
			using (DirectoryInfo grandParent = parent.Parent)
			{
				if (grandParent == null || !NameMatcher.AreEqual(ProfileHelper.TransformText("", 9), grandParent.Name))
				{
					yield break;
				}
				// The profile points at the matched directory itself, not at a file inside it.
				WirelessConfigurationProfile wirelessConfigurationProfile = new WirelessConfigurationProfile(
					ConfigurationKind.ManualMobileConfigurationInstaller,
					this,
					directory.FullName,
					DisplayName);
				// Marks the profile's data as encrypted while its payload is not.
				wirelessConfigurationProfile.EncryptedDataStatus = SortKind.DataIsEncryptedPayloadIsNot;
				yield return wirelessConfigurationProfile;
			}
		}
	}
}
