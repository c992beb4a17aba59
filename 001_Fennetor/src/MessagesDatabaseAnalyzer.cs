using System;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using Fennetor.Core;

/// <summary>
/// Analyzer for Threads messages Db.
/// </summary>
internal sealed class MessagesDatabaseAnalyzer : MessagesDatabaseAnalyzerBase
{
    public override AnalyzerVersion Version
    {
        get 
        { 
            return new AnalyzerVersion
            { 
                Major = 1,
                Minor = 0,
                Revision = 0,
                Version = 1 
            };
        }
    }

    protected override EvidenceCenter.DataModel.Interfaces.ApplicationType GetApplicationType()
    {
        return EvidenceCenter.DataModel.Interfaces.ApplicationType.Threads;
    }

    /// <summary>
    /// Does the file given match the configuration criteria ?
    /// </summary>
    /// <param name="file"></param>
    /// <param name="options"></param>
    /// <param name="addressbookid"></param>
    /// <returns></returns>
    protected override bool MatchesDatabase(FileInfo file, ITaskLogger options, out string addressbookid)
    {
        if (MatchesFileName(file, options, out addressbookid))
        {
            return !GetFilePath(file);
        }

        return false;
    }
}
