/*
 * Two messenger analyzers plug into MessengerSearcherAltBase, which hands each candidate file to
 * LoadProfiles and collects the profiles it yields. MasterDbAnalyzer accepts a file by name alone
 * and reports MessengerType.SkypeModern. MessagesDbAnalyzer also requires the file to be a SQLite
 * database with a matching table and column, and reports MessengerType.Skype. Neither analyzer
 * reads the other parameters, so the decision rests only on the targeted file.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class MasterDbAnalyzer : MessengerSearcherAltBase
{
    private const string FileName = "master.db";

    [NonSerialized]
    private string file_path;

    protected override IEnumerable<ImProfile> LoadProfiles(
        IVolume rootDir,
        DirectoryInfo dir,
        FileInfo targetedFile,
        IList<string> prevAppNames,
        int prevAppPath,
        IList<IProfile> alreadyExistedProfiles,
        ITaskLogger progress
    )
    {
        // A file with any other name yields nothing, so the caller gets an empty sequence rather
        // than null.
        if (NameMatcher.AreEqual(targetedFile.Name, FileName))
        {
            // The four trailing empty strings leave those profile fields blank, so the profile is
            // built from the analyzer, file and volume alone.
            var profile = ImProfileFactory.CreateFromFile(this, targetedFile, rootDir, string.Empty, string.Empty, string.Empty, string.Empty);
            yield return profile;
        }
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.SkypeModern;
    }
}

internal sealed class MessagesDbAnalyzer : MessengerSearcherAltBase
{
    private const string FileName = "messages.db";

    internal const string MessagesTableName = "messages";
    internal const string MessageBodyColumn = "MESSAGE_BODY";

    [NonSerialized]
    private string file_path;

    protected override IEnumerable<ImProfile> LoadProfiles(
        IVolume rootDir,
        DirectoryInfo dir,
        FileInfo targetedFile,
        IList<string> prevAppNames,
        int prevAppPath,
        IList<IProfile> alreadyExistedProfiles,
        ITaskLogger progress)
    {
        if (NameMatcher.AreEqual(targetedFile.Name, FileName))
        {
            // A matching name is not enough here, since a same-named file without a messages table
            // holding a MESSAGE_BODY column is passed over.
            if (SqliteDatabase.FileContainsTableMatching(targetedFile, MessagesDbAnalyzer.MessagesTableName, new string[] { MessagesDbAnalyzer.MessageBodyColumn }, progress))
            {
                var profile = ImProfileFactory.CreateFromFile(this, targetedFile, rootDir, string.Empty, string.Empty, string.Empty, string.Empty);
                yield return profile;
            }
        }
    }

    public override AnalyzerVersion Version
    {
        get
        {
            // Each read of the property builds a new object, here 3.4.6 with Version 1.
            return new AnalyzerVersion
            {
                Major = 3,

                Minor = 4,

                Build = 6,

                Version = 1,
            };
        }
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Skype;
    }
}
