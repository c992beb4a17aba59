/*
 * Describes the CTChat analyzer to its base class: a search heuristic matching the file name
 * CTChat with extension .db, a fixed analyzer version, and the CtChat application type.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class CtChatAnalyzer : BaseApplicationProfileAnalyzer
{
    private const string SourceName = "CTChat";
    private const string Extension = ".db";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            // Each read of the property builds a new heuristic, so a caller that alters one result
            // does not affect later reads.
            var heuristic = new ProfileSearchHeuristic();
            heuristic.FilenameHeuristics.Add(new FilenameHeuristic(SourceName, Extension));
            return heuristic;
        }
    }

    /// <summary>
    /// Also a new instance per read, always reporting 6.12.1.
    /// </summary>
    public override AnalyzerVersion Version => new AnalyzerVersion { Major = 6, Minor = 12, Version = 1 };

    protected override ApplicationType GetApplicationType() => ApplicationType.CtChat;
}
