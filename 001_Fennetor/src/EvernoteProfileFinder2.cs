/*
 * Finds application profiles by walking a fixed chain of subfolders under a root directory and
 * producing one profile per qualifying account folder. The override returns a local iterator, so
 * no directory is read until the caller enumerates the result. Each found profile is added to the
 * caller's profiles list just before it is yielded, so stopping enumeration early leaves only the
 * profiles reached so far in that list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using Fennetor.IO;

internal sealed class EvernoteProfileFinder2 : ProfileSearcherBase<ApplicationProfile>
{
    private const string EvernoteBundleId = "com.evernote.Evernote";

    private const string AccountsFolderName = "accounts";

    private const string ServerFolderName = "www.evernote.com";

    internal const string ContentFolderName = "content";

    protected override IEnumerable<ApplicationProfile> EnumerateProfiles2(IVolume context, DirectoryInfo root, IList<string> patterns, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        return EnumerateCore();
        IEnumerable<ApplicationProfile> EnumerateCore()
        {
            // A root whose name does not match ends the sequence with no results.
            if (!NameMatcher.AreEqual(root.Name, ProfileHelper.TransformText("", 16)))
            {
                yield break;
            }
            // Only the first matching subfolder is taken at each of the two levels; if the first
            // level is missing, the null-conditional passes null down to the check below.
            using (DirectoryInfo accounts = root.GetDirectories(ProfileHelper.TransformText("", 16)).FirstOrDefault())
            using (DirectoryInfo server = accounts?.GetDirectories(ProfileHelper.TransformText("", 16)).FirstOrDefault())
            {
                if (server == null)
                {
                    yield break;
                }
                foreach (DirectoryInfo current in server.GetDirectories(ProfileHelper.TransformText("", 16)))
                {
                    using (DirectoryInfo account = current)
                    {
                        // An account folder qualifies only if it holds at least one subdirectory
                        // matching the transformed name; other folders are skipped.
                        if (!account.GetDirectoryNames(ProfileHelper.TransformText("", 16)).Any())
                        {
                            continue;
                        }
                        // The profile is built from the account folder's full path and its name.
                        ApplicationProfile item = new ApplicationProfile(GetApplicationType(), this, account.FullName, account.Name);
                        profiles.Add(item);
                        yield return item;
                    }
                }
            }
        }
    }

    [System.Runtime.CompilerServices.SpecialName]
    private ApplicationType GetApplicationType()
    {
        return ApplicationType.Evernote;
    }

    /// <summary>
    /// Each read returns a new object carrying the same version numbers.
    /// </summary>
    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 6,
                Minor = 11,
                Build = 2,
                Version = 0
            };
        }
    }
}
