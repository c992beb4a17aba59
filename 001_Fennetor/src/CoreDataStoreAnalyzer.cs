/*
 * Registers an analyzer that finds databases by the exact file name CoreDataStore_prod.sqlite and
 * reports them under the WhatsApp application type with version 4.7.0.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class CoreDataStoreAnalyzer : ProfileBase
{
    private const string MessengerFileName = "CoreDataStore_prod.sqlite";

    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased(MessengerFileName);

    public override AnalyzerVersion Version
    {
        get
        {
            // Starting from the default value leaves any member not set below, such as Build, at
            // zero.
            AnalyzerVersion analyzerVersion = default(AnalyzerVersion);
            analyzerVersion.Major = 4;
            analyzerVersion.Minor = 7;
            analyzerVersion.Revision = 0;
            analyzerVersion.Version = 1;
            return analyzerVersion;
        }
    }

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.WhatsAppApp;
    }
}
