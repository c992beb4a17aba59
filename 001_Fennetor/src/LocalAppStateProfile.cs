/*
 * Declares the iOS Bing history profile for ProfileBase: its search heuristic matches files named
 * localappstate.db, and profiles it finds are reported as MicrosoftBingHistoryIOS.
 */
#region Usings
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
#endregion

sealed class LocalAppStateProfile : ProfileBase
{
    private const string localappstate = "localappstate.db";

    #region Overrides

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get { return ProfileSearchHeuristic.CreateFilenameBased(localappstate); }
    }

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.MicrosoftBingHistoryIOS;
    }

    #endregion
}
