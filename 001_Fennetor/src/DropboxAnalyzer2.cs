/*
 * Identifies a profile from a SQLite file named -db.db and reports it as the SoDropboxV1
 * application type. Each found profile is labelled from its file name by passing the -db.db marker
 * to NameMatcher.TrimMarker.
 */
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

/// <summary>
///     <para>
///         Samsung S8:
///         /data/data/{applicationName}/databases/-db.db (blob)
///     </para>
/// </summary>
internal sealed class DropboxAnalyzer2 : BaseApplicationProfileAnalyzer
{
    private const string SourceName = "-db.db";

    internal const string DropboxFolderName = "dropbox";

    /// <summary>
    /// The cast to IEnumerable&lt;string&gt; makes the compiler pick the constructor overload that
    /// takes a string sequence for the null argument.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic => new ProfileSearchHeuristic(SourceName,
        new SQLiteFileHeuristic(SourceName, (IEnumerable<string>)null));

    protected override ApplicationType GetApplicationType() => ApplicationType.SoDropboxV1;

    protected override string GetProfileLabel(FileInfo f)
    {
        return NameMatcher.TrimMarker(f.Name, SourceName);
    }
}
