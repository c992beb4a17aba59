/*
 * Finds Mozilla Firefox profiles during a directory walk. LoadProfiles is called for each file and
 * yields a BrowserProfile only when the file name matches a name built by
 * ProfileHelper.TransformText and the containing directory passes IsProfileDirectory. Names are
 * compared through NameMatcher, and each profile is labelled with the parent path of its
 * directory.
 */
#region Using directives

using System;
using System.Collections.Generic;

using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Browser;

using Fennetor.Core;
using Fennetor.IO;

#endregion

internal sealed class BrowserProfileFinder3 : TypedProfileBase<BrowserProfile>, IBrowserProfileSearch {
	#region Constants

	internal const string BrowserDbFileName = "browser.db";
	private const string ProfileFileName = "profile.profile";

	private const string AppDomainName = "AppDomain";

	#endregion

	#region Private

	protected override IEnumerable<BrowserProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options) {
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("", 14), file.Name) && IsProfileDirectory(directory))
			yield return new BrowserProfile(GetBrowserType(), this, file.FullName, GetParentPath(directory));
	}

	/// <summary>
	/// Accepts the directory when its own name equals the transformed name. Otherwise it accepts
	/// the directory only when its parent's name starts with that same name. A directory with no
	/// parent is rejected.
	/// </summary>
	private static bool IsProfileDirectory(DirectoryInfo directory) {
		if (NameMatcher.AreEqual(directory.Name, ProfileHelper.TransformText(ListOfBrowserProfiles.Psnd8Az3K8pqza2oplFqyt5zaTPaOcOvJcTpj9maJB9L3.hDJBwZAvskSfJYsZn, 8)))
			return true;
		using (DirectoryInfo parent = directory.Parent)
			return parent != null && NameMatcher.StartsWith(parent.Name, ProfileHelper.TransformText(ListOfBrowserProfiles.Psnd8Az3K8pqza2oplFqyt5zaTPaOcOvJcTpj9maJB9L3.hDJBwZAvskSfJYsZn, 8));
	}
	#endregion

	#region IProfileTypeInfo Members

	public EvidenceCenter.Base.BrowserType GetBrowserType() {
		return BrowserType.MozillaFirefox;
	}
	#endregion
}
