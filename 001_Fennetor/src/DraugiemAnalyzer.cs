/*
 * Identifies the Draugiem application from a single file-name heuristic for its storage XML file
 * and reports the Draugiem application type.
 */
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class DraugiemAnalyzer : BaseApplicationProfileAnalyzer
{
    private const string _SourceName = "lv.draugiem.app.storage.xml";

    public override ProfileSearchHeuristic ProfileSearchHeuristic =>
        ProfileSearchHeuristic.CreateFilenameBased(_SourceName);

    protected override ApplicationType GetApplicationType() => ApplicationType.Draugiem;
}
