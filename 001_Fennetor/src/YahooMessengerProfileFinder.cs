/*
 * Decides whether a directory holds a Yahoo Messenger profile and, if so, yields one profile for
 * it. The decision first looks at matching subdirectories, then at the directory's own files, then
 * at same-pattern siblings, and finally at the directory's full path. Profile-file checks and path
 * checks both write the instance field profileName as a side effect. EnumerateProfiles2 reads that
 * field, so it is only meaningful after IsProfileDirectory has run on the same directory.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed partial class YahooMessengerProfileFinder : MessengerSearcherBase
{
    public const string DataExtension = "dat";

    public const string YahooMessengerPathPattern = ".+(AppData.Roaming|Application Data).Yahoo!.Messenger$";

    public static readonly string SearchPattern;

    private static readonly System.Text.RegularExpressions.Regex i;

    private static readonly System.Text.RegularExpressions.Regex x;

    /// <summary>
    /// Builds the file search pattern and two regexes. Regex i is case-insensitive and is tested
    /// against full directory paths. Regex x is case-sensitive and is tested against file names
    /// without their extension.
    /// </summary>
    static YahooMessengerProfileFinder()
    {
        int key = 14;
        SearchPattern = string.Format(ProfileHelper.TransformText("", key), ProfileHelper.TransformText("", key), ProfileHelper.TransformText("", key));
        i = new Regex(ProfileHelper.TransformText("", key), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
        x = new Regex(ProfileHelper.TransformText("", key), RegexOptions.Compiled | RegexOptions.CultureInvariant);
    }

    /// <summary>
    /// Yields at most one profile, namely the directory itself. Its name is whatever the preceding
    /// IsProfileDirectory call left in profileName.
    /// </summary>
    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, global::Fennetor.IO.DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> foundProfiles, ITaskLogger options)
    {
        if (this.IsProfileDirectory(directory))
        {
            yield return ImProfileFactory.CreateFromDirectory((IMessengerProfile)this, directory, context, this.profileName, string.Empty);
        }
    }

    private bool IsProfileDirectory(global::Fennetor.IO.DirectoryInfo directory)
    {
        return Base.Ui.WPF.SafeExecutor.Execute<bool>(new Func<bool>(delegate()
        {
            // The directory qualifies here only if it has at least one subdirectory and every one
            // of them contains profile files. The first subdirectory without profile files stops
            // the scan.
            bool anyMatched = false;
            bool allMatched = true;
            foreach (global::Fennetor.IO.DirectoryInfo subdirectory in directory.GetDirectories(ProfileHelper.TransformText("", 12)))
            {
                using (subdirectory)
                {
                    if (this.ContainsProfileFiles(subdirectory))
                    {
                        anyMatched = true;
                    }
                    else
                    {
                        allMatched = false;
                        break;
                    }
                }
            }
            // Example: with two subdirectories where only the first has profile files, allMatched
            // is false. The check then falls through to the directory's own files.
            if (anyMatched && allMatched)
            {
                return true;
            }
            if (!this.ContainsProfileFiles(directory))
            {
                return this.MatchesMessengerPath(directory);
            }
            // The directory has profile files, and no sibling does, so it counts as a profile
            // without a path check.
            if (!this.HasSiblingProfileDirectory(directory))
            {
                return true;
            }
            return this.MatchesMessengerPath(directory);
        }), false, null, null);
    }

    private bool ContainsProfileFiles(global::Fennetor.IO.DirectoryInfo directory)
    {
        // Stops at the first file whose base name matches x and stores the regex result as
        // profileName. When no file matches, profileName keeps its earlier value.
        foreach (string fileName in directory.GetFileNames(SearchPattern))
        {
            string fileNameWithoutExtension = global::Fennetor.IO.Path.GetFileNameWithoutExtension(fileName);
            Match match = x.Match(fileNameWithoutExtension);
            if (match.Success)
            {
                this.profileName = match.Result(ProfileHelper.TransformText("[-Group1-]", 1));
                return true;
            }
        }
        return false;
    }

    private bool MatchesMessengerPath(global::Fennetor.IO.DirectoryInfo directory)
    {
        // On a match, the whole path becomes the profile name, replacing any name set from file
        // matches.
        if (i.Match(directory.FullName).Success)
        {
            this.profileName = directory.FullName;
            return true;
        }
        return false;
    }

    private bool HasSiblingProfileDirectory(global::Fennetor.IO.DirectoryInfo directory)
    {
        int key = 16;
        using (global::Fennetor.IO.DirectoryInfo parent = directory.Parent)
        {
            if (parent == null || !parent.Exists)
            {
                return false;
            }
            foreach (global::Fennetor.IO.DirectoryInfo sibling in parent.GetDirectories(ProfileHelper.TransformText("", key)))
            {
                using (sibling)
                {
                    // Skips the directory itself so that it is not counted as its own sibling.
                    if (NameMatcher.AreEqual(directory.FullName, sibling.FullName))
                    {
                        continue;
                    }
                    if (this.ContainsProfileFiles(sibling))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    [SpecialName]
    public override MessengerType GetMessengerType()
    {
        return MessengerType.YahooMessenger;
    }

    /// <summary>
    /// Shared result slot written by the file and path checks. It starts empty.
    /// </summary>
    private string profileName = string.Empty;
}
