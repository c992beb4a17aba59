/*
 * Reads a property list for an array of display IDs under the badging-enabled key, or else the
 * badging-disabled key, and turns those IDs into InstalledApplication artifacts. HasBadgingData is
 * a cheap yes/no check that such an array exists and is non-empty. CollectProfiles parses the file
 * again, creates one artifact per string entry attached to the given profile, and registers each
 * with the consumer along with the plist's OS version and an origin pointing back into the file.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.ArtifactPathes;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.DataModel.ApplicationData;
using EvidenceCenter.DataModel.Interfaces;
using System.Collections.Generic;
using System.Collections;


internal static class BadgingSettings
{
	const string DisplayIDsWithBadgingEnabled = "SBDisplayIDsWithBadgingEnabled";
	const string DisplayIDsWithBadgingDisabled = "SBDisplayIDsWithBadgingDisabled";
	const string SoftwareUpdateOSVersion = "SBSoftwareUpdateOSVersion";
	static internal bool HasBadgingData(FileInfo fi)
	{
		PlistDictionary plist = PlistReader2.ParseFile(fi) as PlistDictionary;
		if (plist != null)
		{
			PlistObject val;
			plist.TryGetValue("SBDisplayIDsWithBadgingEnabled", out val);
			// The disabled key is tried only when the enabled key is absent, so an enabled key
			// holding a non-array value returns false without looking at the other key.
			if (val == null)
			{
				plist.TryGetValue(DisplayIDsWithBadgingDisabled, out val);
			}
			PlistArray plistArray = val as PlistArray;
			if (plistArray != null)
			{
				return plistArray.Count > 0;
			}
			return false;
		}
		return false;
	}
	static public bool CollectProfiles(ApplicationProfile ios, FileInfo SBPlist, ContactSearchTask resultsConsumer, ITaskLogger info)
	{
		PlistDictionary plist = PlistReader2.ParseFile(SBPlist, info) as PlistDictionary;
		if (plist != null)
		{
			PlistObject version;
			plist.TryGetValue(SoftwareUpdateOSVersion, out version);
			PlistObject val;
			// A present but non-array value under the enabled key makes the method return false,
			// because the disabled key is skipped.
			if (!plist.TryGetValue("SBDisplayIDsWithBadgingEnabled", out val) || val == null)
			{
				plist.TryGetValue(DisplayIDsWithBadgingDisabled, out val);
			}
			PlistArray list = val as PlistArray;
			if (list == null)
			{
				return false;
			}
			bool result = false;
			FileOriginResolver originResolver = new FileOriginResolver(SBPlist, ios);
			IEnumerator<PlistObject> enumerator = list.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					PlistString plistString = enumerator.Current as PlistString;
					// Non-string entries are skipped, so an array holding no strings returns
					// false.
					if (plistString == null)
					{
						continue;
					}
					InstalledApplication installedApplication = new InstalledApplication();
					installedApplication.SetProfileId(ios.Id);
					installedApplication.Profile = ios;
					installedApplication.Account = ios.OwnerUin;
					installedApplication.Name = plistString.ToString();
					InstalledApplication item = installedApplication;
					// Every application from one file gets the same version, which is null when
					// the plist lacks SoftwareUpdateOSVersion.
					item.Version = version != null ? version.ToString() : null;
					ios.AttachKeyAbstraction(item);
					// One resolver is shared across the loop, and each origin is created from the
					// specific plist string entry.
					ArtifactOrigin origin = originResolver.CreateOrigin(plistString);
					resultsConsumer.RegisterArtifact<InstalledApplication>(item, origin);
					result = true;
				}
				return result;
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
		}
		return false;
	}
}
