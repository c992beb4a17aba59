/*
 * Finds Discord web session data by the file name web_sessions.db and assigns the Discord
 * application type to the resulting profile.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
internal sealed class WebSessionsDbAnalyzer : BaseApplicationProfileAnalyzer
{
    private const string ApplicationProfileMask = "web_sessions.db";

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.Discord;
    }

    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased(ApplicationProfileMask);
}
