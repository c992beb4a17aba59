/*
 * Recognizes a profile database file by its name and turns the folder above that file's directory
 * into one messenger profile. LoadProfiles is a lazy iterator, so nothing runs until the caller
 * enumerates it. During enumeration it reads and extends the shared profiles list, and it skips an
 * account directory already listed there for this messenger type.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Base.Analyzers.Messenger;
using Fennetor.IO;
using System.Linq;

#pragma warning disable CS0067, CS0168, CS0169, CS0219, CS0414, CS0809, CS1587, CS1591, CS1592, CS1660, CS1717, CS1998, CS3003, CS8600, CS8601, CS8602, CS8604, CS8618, CS8625, CS8632, CS8714, CS9223

internal sealed class DbStructProvider : MessengerSearcherAltBase
{
    internal const string DbStructFileName = "dbstruct.dat";

    private const char AccountSeparator = '$';

    public override MessengerType GetMessengerType() => MessengerType.AIM;

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        if (!NameMatcher.AreEqual(((System.IO.FileSystemInfo)file).Name, ProfileHelper.TransformText("", 3)))
        {
            yield break;
        }
        // The account folder is the parent of the file's directory, and the using block disposes
        // it when iteration finishes or is abandoned.
        using (DirectoryInfo accountDirectory = directory.Parent)
        {
            if (accountDirectory == null)
            {
                yield break;
            }
            string directoryName = ((System.IO.FileSystemInfo)accountDirectory).Name;
            // A profile of the same messenger type whose path equals the account folder's full
            // path means this account was already reported.
            if (profiles.OfType<ImProfile>().Any(existing => existing.MessengerType == GetMessengerType() && NameMatcher.AreEqual(((Profile)existing).Path, ((System.IO.FileSystemInfo)accountDirectory).FullName)))
            {
                yield break;
            }
            int separatorIndex = directoryName.IndexOf(AccountSeparator);
            // The account name runs up to the first '$', so "alice$x1" gives "alice", and a name
            // without '$' is used whole.
            string accountName = separatorIndex < 0 ? directoryName : directoryName.Substring(0, separatorIndex);
            ImProfile profile = ImProfileFactory.CreateFromDirectory(this, accountDirectory, context, accountName, "");
            // The profile is added before yielding so that later calls see it in the duplicate
            // check above.
            profiles.Add(profile);
            yield return profile;
        }
    }
}
