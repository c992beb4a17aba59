/*
 * Matches input against a list of two file names from ProfileHelper.TransformText and hands each
 * matching file to the LoginRecords reader.
 */
using EvidenceCenter.Base.Analyzers;

internal sealed class BtmpWtmpLoginProfile : RegistryProfileAnalyzer
{
	internal const string BtmpFileName = "btmp";
	internal const string WtmpFileName = "wtmp";

	public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameListBased(new string[] { ProfileHelper.TransformText("", 3), ProfileHelper.TransformText("", 3) });

	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.LoginRecords;
	}
}
