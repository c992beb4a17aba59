/*
 * Describes a search for Puffin profiles based only on the file name. ProfileSearchHeuristic
 * supplies one name built by TransformText with argument 17. BrowserProfileSearchBase carries out
 * the search and the naming of each profile it finds.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Browser;

using Fennetor.Core;
using Fennetor.IO;

internal sealed class PuffinProfileSearcher : BrowserProfileSearchBase {
	#region Constants

	private const string PuffinPlistFileName = "com.cloudmosa.PuffinFree.plist";

	#endregion

	#region DataSource Members

	public override ProfileSearchHeuristic ProfileSearchHeuristic {
		get { return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText(ListOfBrowserProfiles.PoBD2SHKUfXOZwjZj3PzXuc.NG9buessR5bDQkyUd0cOe, 17)); }
	}
	#endregion

	#region IProfileTypeInfo Members

	public override EvidenceCenter.Base.BrowserType GetBrowserType() {
		return BrowserType.Puffin;
	}
	#endregion
}
