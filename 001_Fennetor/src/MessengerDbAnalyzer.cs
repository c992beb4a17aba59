/*
 * Yields at most one Line profile for a file whose name passes a suffix test and then a prefix
 * test, and whose SQLite content holds every table in RequiredTables. The first check that fails
 * ends the sequence with nothing yielded. The account name is cut from the file name by a chain of
 * NameMatcher calls and passed to the profile factory with three empty trailing fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MessengerDbAnalyzer : MessengerSearcherAltBase
{
    protected override global::System.Collections.Generic.IEnumerable<global::ImProfile> LoadProfiles(global::IVolume context, global::Fennetor.IO.DirectoryInfo directory, global::Fennetor.IO.FileInfo file, global::System.Collections.Generic.IList<string> searchPatterns, int depth, global::System.Collections.Generic.IList<global::IProfile> existingProfiles, global::ITaskLogger options)
    {
        var name = file.Name;

        if (!global::NameMatcher.EndsWith(name, global::ProfileHelper.TransformText("", 0)))
        {
            yield break;
        }

        if (!global::NameMatcher.StartsWith(name, global::ProfileHelper.TransformText("", 0)))
        {
            yield break;
        }

        // The name tests run first, so only files with matching names reach this check, which
        // reads into the file itself and is given the logger.
        if (!global::SqliteDatabase.FileContainsAllTables(file, RequiredTables, options))
        {
            yield break;
        }

        // The innermost call runs first: TextBeforeLast on the full name, then TrimMarker, then
        // two more TextBeforeLast steps on each result.
        var accountName = global::NameMatcher.TextBeforeLast(global::NameMatcher.TextBeforeLast(global::NameMatcher.TrimMarker(global::NameMatcher.TextBeforeLast(name, global::ProfileHelper.TransformText("", 0)), global::ProfileHelper.TransformText("", 0)), global::ProfileHelper.TransformText("", 0)), global::ProfileHelper.TransformText("", 0));

        yield return global::ImProfileFactory.CreateFromFile(this, file, context, accountName, "", "", "");
    }

    [global::System.Runtime.CompilerServices.SpecialName]
    public override MessengerType GetMessengerType()
    {

        return MessengerType.Line;

    }

    private const string DbExtension = ".db";

    private const string S4lPrefix = "s4l-";

    private const string EncodedLivePrefix = "live%003a";

    private const string LivePrefix = "live_";

    internal const string ContactsStoreName = "localAddressBookContacts";

    internal const string ProfileCacheStoreName = "profilecachev8";

    internal const string MessagesStoreName = "messagesv12";

    /// <summary>
    /// Each entry comes from TransformText with the argument 19, and FileContainsAllTables must
    /// find all three of them.
    /// </summary>
    private static readonly string[] RequiredTables = new string[]
    {
        global::ProfileHelper.TransformText(".db", 19),
        global::ProfileHelper.TransformText("s4l-", 19),
        global::ProfileHelper.TransformText("live_", 19)
    };

    [global::System.NonSerialized]
    private string profileName;
}
