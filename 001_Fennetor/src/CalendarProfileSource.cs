/*
 * Gives the base profile source a filename-based search heuristic, with the file name taken from
 * ProfileHelper.TransformText with argument 9, and reports a fixed application type.
 */
using System.Runtime.CompilerServices;
using Fennetor.Core;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

/// <summary>
/// Calendar.sqlitedb analyzer for iOS.
/// </summary>
internal sealed class CalendarProfileSource : ProfileBase
{
    private const string CalendarDatabaseFileName = "Calendar.sqlitedb";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            // A new heuristic object is built on each read of the property.
            return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", 9));
        }
    }

    [SpecialName]
    protected override ApplicationType GetApplicationType()
    {
        return (ApplicationType)7;
    }
}
