/*
 * Two scanners each decide whether a file yields one messenger profile. Each LoadProfiles override
 * first checks the file name against its own constant and ends with no results on a mismatch. The
 * database scanner also opens the file and needs one of two marker tables, while the plist scanner
 * accepts any file that passes the name check. Both report a fixed messenger type and version, and
 * neither reads the users, age or related-profile arguments.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.Base;

internal sealed class MainDbScanner : MessengerSearcherAltBase
{
    private const string MAIN_DB = "main_db";

    /// <summary>
    /// The presence of either table name is enough for the database to count as a match.
    /// </summary>
    internal const string DeprecatedNotice = "ZSLKDEPRECATEDMESSAGE";
    internal const string CoreDataNotice = "ZCOREDATAMESSAGE";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.IMessageV11;
    }
    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 21,
                Minor = 4,
                Build = 10,
                Version = 1
            };
        }
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo dataFolder, FileInfo file, IList<string> users, int maxConversationAgeDays, IList<IProfile> relatedProfiles, ITaskLogger options)
    {
        if (!NameMatcher.FileNameEquals(file.Name, MAIN_DB))
        {
            yield break;
        }
        // Since this is an iterator, the database stays open until the caller finishes or disposes
        // the enumeration, and the using block closes it then.
        using (var database = SqliteDatabase.OpenFileWithOptions(file, options))
        {
            if (database == null)
            {
                // A null database ends the enumeration with no profile and no error raised here.
                yield break;
            }
            if (database.ContainsTable(DeprecatedNotice) || database.ContainsTable(CoreDataNotice))
            {
                // At most one profile is yielded per file, with the four string arguments left
                // empty.
                yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
            }
        }
    }
}

internal sealed class ChatConversationScanner : MessengerSearcherAltBase
{
    private const string CHAT_CONVERSATION_STORE = "chatConversationStore.plist";
    public override EvidenceCenter.Base.Analyzers.Messenger.MessengerType GetMessengerType()
    {
        return EvidenceCenter.Base.Analyzers.Messenger.MessengerType.iMessage;
    }

    public override EvidenceCenter.Base.AnalyzerVersion Version
    {
        get
        {
            return new EvidenceCenter.Base.AnalyzerVersion()
            {
                Major = 10,
                Minor = 62,
                Build = 0
            };
        }
    }
    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo dataFolder, FileInfo file, IList<string> users, int maxConversationAgeDays, IList<IProfile> relatedProfiles, ITaskLogger options)
    {
        if (!NameMatcher.FileNameEquals(file.Name, CHAT_CONVERSATION_STORE))
        {
            yield break;
        }
        // The file's contents are not opened here, so a matching name alone yields the profile.
        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}
