/*
 * Recognizes a messenger database among scanned files and wraps it as a profile. LoadProfiles is
 * an iterator that yields nothing unless the file name matches the text from
 * ProfileHelper.TransformText and the file holds a table named by that same text. Otherwise it
 * yields one profile from ImProfileFactory.CreateFromFile.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class AgentAnalyzer : MessengerSearcherAltBase
{
    private const string p = "Agent.sqlite";

    internal const string ContactTableName = "ZMRCONTACT";

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // The cheap name test runs first, so only matching files are opened as SQLite.
        if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 10)))
        {
            yield break;
        }

        if (!SqliteDatabase.FileContainsTable(file, ProfileHelper.TransformText("", 10), options))
        {
            yield break;
        }

        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }

    [SpecialName]
    public override MessengerType GetMessengerType()
    {
        return (MessengerType)132;
    }
}
