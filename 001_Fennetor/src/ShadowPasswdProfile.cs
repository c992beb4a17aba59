/*
 * Accepts an input file as a Linux account source only when its directory and file name pass the
 * name checks. For an accepted file it yields one RegistryProfile.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.DataModel.Registry;

internal sealed class ShadowPasswdProfile : TypedProfileBase<RegistryProfile>
{
	internal const string PasswdFileName = "passwd";

	internal const string ShadowFileName = "shadow";

	private const string EtcDirectoryName = "etc";

	/// <summary>
	/// As an iterator, this method runs the check only when the result is enumerated, and a
	/// rejected file gives an empty sequence.
	/// </summary>
	protected override IEnumerable<RegistryProfile> LoadProfiles(IVolume extractionTask, DirectoryInfo inputContainerBaseDir, FileInfo inputContainerFile, IList<string> profileNames, int machineId, IList<IProfile> profiles, ITaskLogger options)
	{
		if (!IsAccountFile(inputContainerBaseDir, inputContainerFile))
		{
			yield break;
		}
		yield return new RegistryProfile(this, inputContainerFile, ProfileKind3.LinuxAccounts);
	}

	private bool IsAccountFile(DirectoryInfo dataDirectory, FileInfo registryPath)
	{
		// The directory name is compared without regard to case, and any other directory rejects
		// the file at once.
		if (!NameMatcher.EqualsIgnoreCase(dataDirectory.Name, ProfileHelper.TransformText("", 19)))
		{
			return false;
		}
		string fileName = registryPath.Name;
		if (NameMatcher.IsMatch(fileName, ProfileHelper.TransformText("", 19)))
		{
			return true;
		}
		// A file matching neither pattern is rejected. One matching this pattern is accepted only
		// when the directory holds no existing file matching the lookup below.
		if (!NameMatcher.IsMatch(fileName, ProfileHelper.TransformText("", 19)))
		{
			return false;
		}
		using (FileInfo shadowFile = dataDirectory.GetFiles(ProfileHelper.TransformText("", 19)).FirstOrDefault())
		{
			return shadowFile == null || !shadowFile.Exists;
		}
	}
}
