/*
 * Finds a SQLite file named ZACCOUNTPROPERTY under a profile name from ProfileHelper.TransformText
 * and reads it with the KnowledgeC reader.
 */
using EvidenceCenter.Base.Analyzers;

internal sealed class AccountPropertyProfile : ProfileNameBase
{
	private const string AccessIntermediateDbFilename = "ZACCOUNTPROPERTY";

	protected override string GetProfileName()
	{
		return ProfileHelper.TransformText("", 15);
	}

	/// <summary>
	/// Builds the heuristic through its constructor, pairing the profile name with the SQLite file
	/// match.
	/// </summary>
	public override ProfileSearchHeuristic ProfileSearchHeuristic => new ProfileSearchHeuristic(GetProfileName(), new SQLiteFileHeuristic("ZACCOUNTPROPERTY", null));

	protected override ProfileKind3 GetRegistryReader()
	{
		return ProfileKind3.KnowledgeC;
	}
}
