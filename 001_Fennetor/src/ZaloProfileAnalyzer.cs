/*
 * Turns a matched file into at most one Zalo application profile and picks the profile root from
 * which file matched. Two file names make the containing folder the root. Three other names make
 * that folder's parent the root. The shared foundProfiles list is used both to skip roots already
 * reported and to record the new profile.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class ZaloProfileAnalyzer : TypedProfileBase<ApplicationProfile>
{
	internal const string ServerVersionFileName = "phone_contact_list_server_version.bin";

	internal const string ContactListFileName = "phonecontactlist.bin";

	internal const string ContactsV2Name = "phone_contacts_v2";

	internal const string ZaloFolderName = "zalo";

	internal const string ZaloDatabaseFileName = "zalo_x_1.db";

	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume scanContext, DirectoryInfo folder, FileInfo file, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
	{
		string fileName = file.Name;
		string targetPath = null;
		int keyId = ((IKeyAbstraction)scanContext).Id;
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("", 1), fileName) || NameMatcher.AreEqual(ProfileHelper.TransformText("", 1), fileName))
		{
			targetPath = folder.FullName;
		}
		else if (NameMatcher.AreEqual(ProfileHelper.TransformText("", 1), fileName) || NameMatcher.AreEqual(ProfileHelper.TransformText("", 1), fileName) || NameMatcher.AreEqual(ProfileHelper.TransformText("", 1), fileName))
		{
			// The parent handle is disposed once its path is read. A folder with no parent leaves
			// targetPath null, so nothing is yielded.
			using (DirectoryInfo parent = folder.Parent)
			{
				targetPath = parent?.FullName;
			}
		}
		if (targetPath == null)
		{
			yield break;
		}
		// Skips a root already reported as a Zalo profile, so several marker files under one root
		// give a single profile.
		if (foundProfiles.OfType<ApplicationProfile>().Any(profile => profile.ApplicationType == ZaloApplicationType && NameMatcher.AreEqual(((Profile)profile).Path, targetPath)))
		{
			yield break;
		}
		ApplicationProfile applicationProfile = new ApplicationProfile(ZaloApplicationType, this, targetPath, DisplayName, keyId, null, false);
		// Appending before the yield lets the check above and later calls see this root. Because
		// this is an iterator, that only happens when the result is enumerated.
		foundProfiles.Add(applicationProfile);
		yield return applicationProfile;
	}

	private static ApplicationType ZaloApplicationType
	{
		get
		{
			return ApplicationType.Zalo;
		}
	}
}
