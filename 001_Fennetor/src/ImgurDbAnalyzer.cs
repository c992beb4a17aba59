/*
 * Declares an analyzer for the Imgur application type. It finds its database by file name alone
 * and reports a fixed analyzer version, built fresh on each read.
 */
using System.Runtime.CompilerServices;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class ImgurDbAnalyzer : BaseApplicationProfileAnalyzer
{
    private const string DatabaseFileName = "imgur.db";

    [SpecialName]
    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.Imgur;
    }

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion()
            {
                Major = (short)5,
                Minor = (byte)2,
                Revision = (short)9,
                Version = (byte)0
            };
        }
    }

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            // Matches on a literal file name that is kept equal to DatabaseFileName only by hand.
            return ProfileSearchHeuristic.CreateFilenameBased("imgur.db");
        }
    }
}
