/*
 * Finds Skype message databases among the files the messenger search base passes in, and turns
 * each one it accepts into a profile. LoadProfiles hands off to EnumerateProfiles.
 * EnumerateProfiles first compares the file name with a value from ProfileHelper.TransformText and
 * only then calls TryAnalyzeFile, so the database probe runs only on files whose name matches.
 * TryAnalyzeFile rejects files that do not exist. Otherwise it asks SqliteDatabase whether the
 * file holds all four table names listed below. Each accepted file yields one profile tied to its
 * parent directory.
 */
using System;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Security;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class SkypeAnalyzer : MessengerSearcherAltBase
{
    internal const string SkypeDbFileName = "skype.db";
    internal const string MessagesTableName = "messages";
    internal const string ContactsTableName = "contacts";
    internal const string PendingEditMessagesTableName = "pending_edit_messages";
    internal const string ConversationsTableName = "conversations";

    private static readonly string[] DirectoryNames
        = new string[]
              {
                  (@"Skype"),
                  (@"skype"),
                  (@"skype back"),
                  (@"Skype DAT")
              };

    internal static bool TryAnalyzeFile(FileInfo file, ITaskLogger options)
    {
        
        // The existence check runs first, so the SQLite probe is never given a missing path.
        if (!file.Exists)
        {
            
            return false;
        }

        

        // A database holding only some of these tables, such as a messages table alone, is not
        // counted as Skype.
        return SqliteDatabase.FileContainsAllTables(
            file, 
            new[] { MessagesTableName, ContactsTableName, PendingEditMessagesTableName, ConversationsTableName }, 
            options);
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context
        , DirectoryInfo directory
        , FileInfo file
        , IList<string> names
        , Int32 depth
        , IList<IProfile> profiles
        , ITaskLogger options)
    {
        return EnumerateProfiles(context, directory, file, options);
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Skype;
    }

    private IEnumerable<ImProfile> EnumerateProfiles(IVolume context, DirectoryInfo directory, FileInfo file, ITaskLogger options)
    {
        // Files whose name does not match produce no profile at all, and no database check is made
        // on them.
        if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 12)))
        {
            if (TryAnalyzeFile(file, options))
            {
                // The parent directory's name is the only descriptive value passed to the factory.
                // The other three strings are empty.
                yield return ImProfileFactory.CreateFromFile(this
                    , file
                    , context
                    , directory.Name
                    , string.Empty
                    , string.Empty
                    , string.Empty);
            }
        }
    }
}
