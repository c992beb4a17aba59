/*
 * Declares a name-based profile analyzer: candidate profiles are found by one file name from
 * ProfileHelper.TransformText and tagged with a fixed ApplicationType.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class AddressBookAnalyzer : ProfileBase
{
	private const string AddressBookFileName = "AddressBook-v22.abcddb";

	/// <summary>
	/// Expression-bodied, so a new heuristic is built on every read.
	/// </summary>
	public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("Ā0ȨȢ|qȞŝȢĠȨȖȬȖ̓ʒȤ̠ƃƏƙƖƅƇ", 4));

	protected override ApplicationType GetApplicationType()
	{
		return ApplicationType.AppleContacts;
	}
}
