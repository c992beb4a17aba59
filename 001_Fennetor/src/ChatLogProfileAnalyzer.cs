/*
 * Recognises a profile folder for an unnamed chat log source by the shape of its directory tree
 * and reports its parent folder as the profile, with the messenger type left as Unknown.
 * EnumerateProfiles2 asks IsProfileDirectory to walk the candidate directory and two levels of its
 * subdirectories, and HasMoreThanOneFile limits how many matching files each of the upper two
 * levels may hold.
 */
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;

internal sealed class ChatLogProfileAnalyzer : MessengerSearcherBase
{
    internal const string LogsFolderName = "Logs";

    private const string ChatLogSearchPattern = "*.chatlog";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.Unknown;
    }

    /// <summary>
    /// Yields at most one profile. A directory that fails the shape check, or has no parent, yields
    /// nothing. The names, depth, profiles and options arguments are not read here.
    /// </summary>
    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (!IsProfileDirectory(directory))
        {
            yield break;
        }
        // The parent handle is disposed when enumeration leaves this block, including when the
        // caller stops early.
        using (DirectoryInfo parent = directory.Parent)
        {
            if (parent != null)
            {
                yield return ImProfileFactory.CreateFromDirectory(this, parent, context, string.Empty, string.Empty);
            }
        }
    }

    /// <summary>
    /// Any failed check returns false at once. A name match and at most one matching file at each
    /// of the top two levels are required, and no matching grandchild may hold matching files.
    /// </summary>
    private static bool IsProfileDirectory(DirectoryInfo directory)
    {
        int key = 5;
        if (!NameMatcher.Matches(ProfileHelper.TransformText("", key), ((System.IO.FileSystemInfo)directory).Name))
        {
            return false;
        }
        if (HasMoreThanOneFile(directory))
        {
            return false;
        }
        bool found = false;
        foreach (DirectoryInfo child in directory.GetDirectories(ProfileHelper.TransformText("", key)))
        {
            using (child)
            {
                if (HasMoreThanOneFile(child))
                {
                    return false;
                }
                foreach (DirectoryInfo grandChild in child.GetDirectories(ProfileHelper.TransformText("", key)))
                {
                    using (grandChild)
                    {
                        if (grandChild.GetFileNames(ProfileHelper.TransformText("", key)).Any())
                        {
                            return false;
                        }
                        // found only ever turns true. A later grandchild can still reject the
                        // whole tree through the file check above.
                        found |= grandChild.GetDirectoryNames(ProfileHelper.TransformText("", key)).Any();
                    }
                }
            }
        }
        return found;
    }

    private static bool HasMoreThanOneFile(DirectoryInfo directory)
    {
        // Skip(1).Any() stops at the second match instead of counting them all. Zero or one match
        // gives false.
        return directory.GetFileNames(ProfileHelper.TransformText("", 5)).Skip(1).Any();
    }
}
