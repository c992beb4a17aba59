/*
 * Recognises a browser profile by file name and confirms it by looking for matching files in
 * directories two and three levels above the profile directory. MatchesProfile does the name
 * check, then relies on EnumerateCandidateFiles yielding at least one file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;

internal sealed class HistoryFileLocator : BrowserProfileFinder2
{
    private const string HistoryFileName = "History";
    private const string DatabaseFileName = "SBrowser.db";

    public override ProfileSearchHeuristic ProfileSearchHeuristic
    {
        get
        {
            return ProfileSearchHeuristic.CreateFilenameBased(ProfileHelper.TransformText("", 4));
        }
    }

    protected override bool MatchesProfile(FileInfo file, DirectoryInfo directory, ITaskLogger options)
    {
        if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 15), file.Name))
        {
            return false;
        }

        // Only the first candidate is pulled, so the lazy enumeration stops early and never
        // reaches the onDirectory callback.
        using (FileInfo firstFile = EnumerateCandidateFiles(directory, null).FirstOrDefault())
        {
            return firstFile != null;
        }
    }

    internal static IEnumerable<FileInfo> EnumerateCandidateFiles(DirectoryInfo root, Action<DirectoryInfo> onDirectory = null)
    {
        using (DirectoryInfo parent = root.Parent)
        using (DirectoryInfo grandParent = parent?.Parent)
        {
            // A root with fewer than two ancestors yields nothing.
            if (grandParent == null)
            {
                yield break;
            }

            // Only the first matching subdirectory of the grandparent is searched; for root a/b/c
            // this is a/<name>.
            using (DirectoryInfo sibling = grandParent.GetDirectories(ProfileHelper.TransformText("", 15)).FirstOrDefault())
            {
                if (sibling != null)
                {
                    foreach (FileInfo file in sibling.GetFiles(ProfileHelper.TransformText("", 15)))
                    {
                        yield return file;
                    }
                }
            }

            // The same search runs one level higher, so files from the grandparent's match come
            // before those from the great-grandparent's match.
            using (DirectoryInfo greatGrandParent = grandParent.Parent)
            using (DirectoryInfo nested = greatGrandParent?.GetDirectories(ProfileHelper.TransformText("", 15)).FirstOrDefault())
            {
                if (nested != null)
                {
                    foreach (FileInfo file in nested.GetFiles(ProfileHelper.TransformText("", 15)))
                    {
                        yield return file;
                    }
                }
            }

            // Runs only if the caller enumerates to the end, after both searches.
            onDirectory?.Invoke(grandParent);
        }
    }

    [SpecialName]
    public override BrowserType GetBrowserType()
    {
        return BrowserType.OperaGX;
    }
}
