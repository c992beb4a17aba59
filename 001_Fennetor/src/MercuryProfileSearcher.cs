/*
 * Describes how to recognise Mercury Browser profiles as SQLite files. ProfileSearchHeuristic
 * names the file to match and passes two more transformed names to SQLiteFileHeuristic, all built
 * with argument 4.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Browser;

using Fennetor.Core;
using Fennetor.IO;

internal sealed class MercuryProfileSearcher : BrowserProfileSearchBase {
	#region Constants

	internal const string MercuryDbFileName = "mercury.sqlite";
	internal const string BookmarkTableName = "NBOOKMARK";
	internal const string BrowsingHistoryTableName = "BROWSINGHISTORY";

	#endregion

	#region DataSource Members

	public override ProfileSearchHeuristic ProfileSearchHeuristic {
		// Unlike the Epic searcher, SQLiteFileHeuristic here receives only an array of names, with
		// no separate leading name before it.
		get { return ProfileSearchHeuristic.CreateSqliteFilenameBased(ProfileHelper.TransformText(ListOfBrowserProfiles.PmCLl9Hz9QvlzX14rd5vzn2czwJax3aOMSFjeClTz2W7.TjzuacPNpXZ6cPnFjqKnc, 4), new SQLiteFileHeuristic(new[] { ProfileHelper.TransformText(ListOfBrowserProfiles.PjCL7Hb8SSHHbxe3rwZPECsuaMZVphRfVVB7Xqe0SYcE.QGZOmSNqjIGJp3SO5rN6, 4), ProfileHelper.TransformText(ListOfBrowserProfiles.Psnd8Az3K8pqza2oplFqyt5zaTPaOcOvJcTpj9maJB9L3.PmwWPnRE5MoNwQ48hTIp, 4) })); }
	}
	#endregion

	#region IProfileTypeInfo Members

	public override EvidenceCenter.Base.BrowserType GetBrowserType() {
		return BrowserType.MercuryBrowser;
	}
	#endregion
}
