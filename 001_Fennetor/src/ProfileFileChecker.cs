/*
 * Refines the file test inherited from BrowserProfileFinder2. MatchesProfile rejects a file that
 * fails IsProfileFile or whose directory passes any of the three folder checks, and otherwise
 * decides by GetDirectoryPath. The checks run in order and stop at the first rejection.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Browser;

using Fennetor.Core;
using Fennetor.IO;

internal sealed class ProfileFileChecker : BrowserProfileFinder2 {
	#region BrowserProfileFinder2 Members

	protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options) {
		if (!this.IsProfileFile(file, options) ||
			IsProfileFolder(directory) ||
			HasNestedProfileFile(directory) ||
			GetParentPath(directory))
			return false;
		return GetDirectoryPath(directory);
	}
	#endregion
}
