/*
 * Yields one Skype profile for each distinct account prefix found in the names of Skype cache
 * plist files in a directory. The prefix is the text between "skype-cache-501." and the next dot,
 * compared case-insensitively through the shared prefixes set. Because the method is an iterator,
 * that set is cleared only when enumeration begins.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class SkypeCacheCollector : MessengerSearcherBase
{
    #region Const

    internal const string SkypeCachePrefix = "skype-cache-501.";

    internal new const string PlistExtension = ".plist";

    #endregion Const

    #region Fields
    /// <summary>
    /// Prefixes already yielded in the current enumeration; every call on this instance reuses this
    /// set.
    /// </summary>
    private readonly ISet<string> prefixes;
    #endregion Fields

    public SkypeCacheCollector()
    {
        prefixes = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
    }

    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        prefixes.Clear();
        foreach (FileInfo file in directory.GetFiles($"{SkypeCachePrefix}*{PlistExtension}"))
        {
            using (file)
            {
                string name = file.Name;
                if (!NameMatcher.StartsWith(name, $"{SkypeCachePrefix}"))
                    continue;
                if (!NameMatcher.EndsWith(name, PlistExtension))
                    continue;

                string rest = name.Substring($"{SkypeCachePrefix}".Length);
                // For example, "skype-cache-501.abc.main.plist" leaves "abc.main.plist", which
                // gives the prefix "abc".
                string prefix = GetPrefix(rest);
                if (string.IsNullOrEmpty(prefix))
                    continue;
                // A repeated prefix is skipped, so several files for one account yield a single
                // profile.
                if (!prefixes.Add(prefix))
                    continue;
                yield return ImProfileFactory.CreateFromDirectory(this, directory, context, prefix, "");
            }
        }
    }

    private static string GetPrefix(string value)
    {
        int index = value.IndexOf('.');
        // A missing dot or a leading dot (index -1 or 0) returns empty, which the caller skips.
        if (index <= 0)
            return string.Empty;
        return value.Substring(0, index);
    }

    #region IAnalyzer
    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion
            {
                Major = 5,
                Minor = 13,
                Build = 496,
                Version = 1
            };
        }
    }

    public override MessengerType GetMessengerType() => MessengerType.Skype;
    #endregion IAnalyzer
}
