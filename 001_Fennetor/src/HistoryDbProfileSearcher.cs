/*
 * Describes a search for SQLite-backed profiles of the browser type reported as Epic.
 * ProfileSearchHeuristic supplies the file name to match and a SQLiteFileHeuristic check, and
 * BrowserProfileSearchBase runs the search. For each hit it calls ResolveProfileName, which names
 * the profile by the parent path of the containing directory.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Browser;

using Fennetor.Core;
using Fennetor.IO;

internal sealed class HistoryDbProfileSearcher : BrowserProfileSearchBase {
	#region Constants

	internal const string HistoryDbFileName = "history.db";
	internal const string HistoryTableName = "history";
	internal const string UrlTableName = "url";

	#endregion

	#region DataSource Members

	public override ProfileSearchHeuristic ProfileSearchHeuristic {
		// All four names are built by TransformText with the same argument, 19. The first is the
		// file name to match. The second goes to SQLiteFileHeuristic on its own, and the other
		// three go to it as an array.
		get { return ProfileSearchHeuristic.CreateSqliteFilenameBased(ProfileHelper.TransformText(ListOfBrowserProfiles.PjCL7Hb8SSHHbxe3rwZPECsuaMZVphRfVVB7Xqe0SYcE.VR9Wgam8EowzPx7gt8, 19), new SQLiteFileHeuristic(ProfileHelper.TransformText(ListOfBrowserProfiles.PmCLl9Hz9QvlzX14rd5vzn2czwJax3aOMSFjeClTz2W7.TPYULNNyKEXcCwIxPo7, 19), new[] { ProfileHelper.TransformText(ListOfBrowserProfiles.PoBD2SHKUfXOZwjZj3PzXuc.GHeF3SkG4VqA1hEjHI0s, 19), ProfileHelper.TransformText(ListOfBrowserProfiles.Psnd8Az3K8pqza2oplFqyt5zaTPaOcOvJcTpj9maJB9L3.PxFsdG1mWDHqI1DEbf1, 19), ProfileHelper.TransformText(ListOfBrowserProfiles.Psnd8Az3K8pqza2oplFqyt5zaTPaOcOvJcTpj9maJB9L3.WDHK1p5ZxqlL8QboAa39, 19) })); }
	}
	#endregion

	#region BrowserProfileSearchBase Members

	protected override string ResolveProfileName(FileInfo file, DirectoryInfo directory) {
		return GetParentPath(directory);
	}
	#endregion

	#region IProfileTypeInfo Members

	public override EvidenceCenter.Base.BrowserType GetBrowserType() {
		return BrowserType.Epic;
	}
	#endregion
}
