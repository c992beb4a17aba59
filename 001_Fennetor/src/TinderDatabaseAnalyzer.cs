/*
 * Reports a Tinder application profile for database files matched by a file name heuristic.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
internal sealed class TinderDatabaseAnalyzer : BaseApplicationProfileAnalyzer
{
    private const string PackageName = "tinder";

    private const string DatabaseExtension = ".db";

    /// <summary>
    /// The collection initializer adds this heuristic to the FilenameHeuristics list that the new
    /// object already holds.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic => new ProfileSearchHeuristic { FilenameHeuristics = { new FilenameHeuristic(PackageName, DatabaseExtension) } };

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.Tinder;
    }
}
