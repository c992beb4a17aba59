/*
 * Two messenger analyzers each report their messenger type and a fixed analyzer version, and yield
 * at most one profile for each candidate file passed to LoadProfiles. The Viber analyzer accepts a
 * file by name alone. The VkCoffee analyzer runs three checks in order: the file name against a
 * regex, the required SQLite tables, then the parent directory's name. Failing any check ends the
 * enumeration with no profile.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class ViberAnalyzer : MessengerSearcherAltBase
{
    private const string MessagesFileName = "viber_messages";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Viber;
    }

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 9,
                Minor = 6,
                Build = 5,
                Version = 1,
            };
        }
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (!NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 18)))
        {
            yield break;
        }
        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }
}

internal sealed partial class VkCoffeeAnalyzer : MessengerSearcherAltBase
{
    private const string ChatsTableName = "chats";
    private const string PackageName = "su.operator555.vkcoffee";
    /// <summary>
    /// Built once in the static constructor, so every file name test reuses the same compiled,
    /// case-insensitive, culture-invariant pattern.
    /// </summary>
    private static readonly Regex p;

    static VkCoffeeAnalyzer()
    {
        p = new Regex(ProfileHelper.TransformText("<addr>", 11), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
    }

    public override MessengerType GetMessengerType()
    {
        return MessengerType.VkCoffee;
    }

    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 7,
                Minor = 91,
                Version = 1,
            };
        }
    }

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (!p.Match(file.Name).Success)
        {
            yield break;
        }
        // Runs only after the regex matches, so the table check is reached only by files with
        // matching names.
        if (!SqliteDatabase.FileContainsAllTables(file, new string[]
        {
            ProfileHelper.TransformText("", 1),
            ProfileHelper.TransformText("", 1)
        }, options))
        {
            yield break;
        }
        // The check that comes last: a file that passes the name and table tests still yields
        // nothing unless its folder's parent has the expected name.
        if (!GetParentPath(directory))
        {
            yield break;
        }
        yield return ImProfileFactory.CreateFromFile(this, file, context, "", "", "", "");
    }

    internal static bool GetParentPath(DirectoryInfo directory)
    {
        using (DirectoryInfo parent = directory.Parent)
        {
            // A directory with no parent returns false, so files there never produce a profile.
            if (parent == null)
            {
                return false;
            }
            return NameMatcher.AreEqual(parent.Name, ProfileHelper.TransformText("", 17));
        }
    }
}
