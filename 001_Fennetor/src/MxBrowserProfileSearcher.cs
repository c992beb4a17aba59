/*
 * Describes a search for SQLite-backed profiles reported as BrowserType.MxRoute.
 * ProfileSearchHeuristic gives the file name to match and three more transformed names for the
 * SQLiteFileHeuristic check, all built with argument 3. ResolveProfileName returns the parent path
 * of the directory that holds the matched file, so each profile is named after the folder one
 * level above that file's folder.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Browser;

using Fennetor.Core;
using Fennetor.IO;

internal sealed class MxBrowserProfileSearcher : BrowserProfileSearchBase {
	#region Constants

	internal const string MxBrowserDbFileName = "mxbrowser.db";
	internal const string DownloadTableName = "download";
	internal const string BookmarksTableName = "bookmarks";
	internal const string HistoryTableName = "history";

	#endregion

	#region DataSource Members

	public override ProfileSearchHeuristic ProfileSearchHeuristic {
		get { return ProfileSearchHeuristic.CreateSqliteFilenameBased(ProfileHelper.TransformText(ListOfBrowserProfiles.PmCLl9Hz9QvlzX14rd5vzn2czwJax3aOMSFjeClTz2W7.TPYULNNyKEXcCwIxPo7, 3), new SQLiteFileHeuristic(new[] { ProfileHelper.TransformText(ListOfBrowserProfiles.PoBD2SHKUfXOZwjZj3PzXuc.adFkSdOaHMeYgYGpuRN1UgAiwfPqZCUp6dpy, 3), ProfileHelper.TransformText(ListOfBrowserProfiles.PjCL7Hb8SSHHbxe3rwZPECsuaMZVphRfVVB7Xqe0SYcE.VqCV3YNFoSYaTpfmnv9, 3), ProfileHelper.TransformText(ListOfBrowserProfiles.Psnd8Az3K8pqza2oplFqyt5zaTPaOcOvJcTpj9maJB9L3.bmazV6cmRVBtwyGeTiY, 3) }));
		}
	}
	#endregion

	#region BrowserProfileSearchBase Members

	protected override string ResolveProfileName(FileInfo file, DirectoryInfo directory) {
		return GetParentPath(directory);
	}
	#endregion

	#region IProfileTypeInfo Members

	public override EvidenceCenter.Base.BrowserType GetBrowserType() {
		return BrowserType.MxRoute;
	}
	#endregion
}
