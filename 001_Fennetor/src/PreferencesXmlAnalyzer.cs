/*
 * Declares an analyzer that locates a Threema application profile by the name of its preferences
 * XML file and reports version 4.59 for itself.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;
using System;
internal sealed class PreferencesXmlAnalyzer : BaseApplicationProfileAnalyzer
{
    private const string ApplicationProfileName = "ch.threema.app_preferences.xml";

    public override AnalyzerVersion Version => new AnalyzerVersion { Major = 4, Minor = 59 };

    /// <summary>
    /// The heuristic is rebuilt on every read from the single file name constant.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased(ApplicationProfileName);

    protected override ApplicationType GetApplicationType()
    {
        return ApplicationType.Threema;
    }
}
