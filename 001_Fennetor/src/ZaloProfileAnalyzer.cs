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

	protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume A_0, DirectoryInfo A_1, FileInfo A_2, IList<string> A_3, int A_4, IList<IProfile> A_5, ITaskLogger A_6)
	{
		string fileName = A_2.Name;
		string targetPath = null;
		int keyId = ((IKeyAbstraction)A_0).Id;
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("", 1), fileName) || NameMatcher.AreEqual(ProfileHelper.TransformText("", 1), fileName))
		{
			targetPath = A_1.FullName;
		}
		else if (NameMatcher.AreEqual(ProfileHelper.TransformText("", 1), fileName) || NameMatcher.AreEqual(ProfileHelper.TransformText("", 1), fileName) || NameMatcher.AreEqual(ProfileHelper.TransformText("", 1), fileName))
		{
			using (DirectoryInfo parent = A_1.Parent)
			{
				targetPath = parent?.FullName;
			}
		}
		if (targetPath == null)
		{
			yield break;
		}
		if (A_5.OfType<ApplicationProfile>().Any(profile => profile.ApplicationType == ZaloApplicationType && NameMatcher.AreEqual(((Profile)profile).Path, targetPath)))
		{
			yield break;
		}
		ApplicationProfile applicationProfile = new ApplicationProfile(ZaloApplicationType, this, targetPath, DisplayName, keyId, null, false);
		A_5.Add(applicationProfile);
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
