/*
 * Gives the base profile source a filename-based search heuristic whose file name comes from
 * ProfileHelper.TransformText, and tags what it finds with a fixed application type.
 */
using System.Runtime.CompilerServices;
using Fennetor.Core;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

/// <summary>
/// AddressBook.sqlitedb analyzer for IOS Addresses.
/// </summary>
internal sealed class AddressBookProfileSource : ProfileBase
{
    public new const string AddressBookDatabaseFileName = "AddressBook.sqlitedb";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            // Each read of this property builds a new heuristic object rather than returning a
            // cached one.
            return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", 7));
        }
    }

    [SpecialName]
    protected override ApplicationType GetApplicationType()
    {
        return (ApplicationType)15;
    }
}
