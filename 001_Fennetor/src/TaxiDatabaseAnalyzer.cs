/*
 * Detects a Yandex Taxi profile by the database file name yandex.taxi.db and tags it with the
 * YandexTaxi application type.
 */
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
internal sealed class TaxiDatabaseAnalyzer : ProfileBase
{
    private const string DatabaseFileName = "yandex.taxi.db";

    public override ProfileSearchHeuristic ProfileSearchHeuristic => new ProfileSearchHeuristic(DatabaseFileName, null);

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.YandexTaxi;
    }
}
