/*
 * Describes a search for PhantomJS profiles based only on the file name. ProfileSearchHeuristic
 * gives one transformed name and no SQLite check. ResolveProfileName names each profile by the
 * matched file's own path rather than by its directory.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Browser;

using Fennetor.Core;
using Fennetor.IO;

internal sealed class HstsCacheProfileSearcher : BrowserProfileSearchBase {
	#region Constants

	private const string HstsCacheFileName = "hsts_cache.plist";

	#endregion

	#region DataSource Members

	public override ProfileSearchHeuristic ProfileSearchHeuristic {
		get { return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText(ListOfBrowserProfiles.PoBD2SHKUfXOZwjZj3PzXuc.oal1pfKqmCbsZmD8QQOF, 6)); }
	}
	#endregion

	#region BrowserProfileSearchBase Members

	protected override string ResolveProfileName(FileInfo file, DirectoryInfo directory) {
		return GetFilePath(file);
	}
	#endregion

	#region IProfileTypeInfo Members

	public override EvidenceCenter.Base.BrowserType GetBrowserType() {
		return BrowserType.PhantomJS;
	}
	#endregion
}
