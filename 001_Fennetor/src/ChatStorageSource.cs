/*
 * Recognizes a messenger profile from one candidate file. LoadProfiles derives a name at run time
 * with ProfileHelper.TransformText and key 16, requires the scanned file's name to match it, and
 * then requires the SQLite file to contain a table of that same name before yielding a profile.
 * Version and GetMessengerType identify the analyzer and the messenger it reports.
 */
using System;
using System.Collections.Generic;

using Fennetor.Core.Analyzers;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ChatStorageSource : MessengerSearcherAltBase
{
    private const string DatabaseFileName = "ChatStorage.sqlite";

    internal const string MessageTableName = "ZWAMESSAGE";

    [NonSerialized]
    private string tag;

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 11,
                Minor = 1,
                Build = 0,
                Version = 0
            };
        }
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.WICKR_ME;
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume scope, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The same derived string serves as both the expected file name and the required table
        // name.
        string b = "n_kif'q`[`dfq,v";
        string text = ProfileHelper.TransformText(b, 16);
        if (!NameMatcher.AreEqual(text, file.Name))
        {
            yield break;
        }
        // The table query runs only after the name check passes, so files with other names never
        // reach the database lookup.
        if (!SqliteDatabase.FileContainsTable(file, text, options))
        {
            yield break;
        }
        // At most one profile is yielded per file, labelled with the file's own name and with the
        // three trailing fields empty.
        yield return ImProfileFactory.CreateFromFile(this, file, scope, file.Name, "", "", "");
    }

    public ChatStorageSource()
        : base()
    {
    }
}
