/*
 * Finds messenger profiles by checking whether the scanned directory has a specific transformed
 * account name and, if so, listing the directories beside it under the same parent. Each candidate
 * must match both a transformed wildcard and AccountFolderRegex, and then yields one WechatZfb
 * profile keyed by the volume's Id.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class HistoryProfileFinder2 : MessengerSearcherBase
{
    internal const string HistoryFolderName = "history";
    const string pattern = @"^\d*\.\d{6}\.json$";
    internal const char ExtensionSeparator = '.';
    internal const char DotSeparator = '.';
    internal const string AccountSettingsFile = "accountsettings.ini";
    internal const string ContactListFile = "contactlist.ini";
    [NonSerialized]
    string _userIdFromPath;

    private static readonly Regex FileNameRegex = new Regex(ProfileHelper.TransformText("", 7), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
    private static readonly Regex AccountFolderRegex = new Regex(ProfileHelper.TransformText("", 7), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);

    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo profileLocations, IList<string> userStoragePaths, int depth, IList<IProfile> existingProfiles, ITaskLogger caseBuildingData)
    {
        // The name comparison goes through NameMatcher, and a non-matching folder ends the
        // iterator with no profiles.
        if (!NameMatcher.AreEqual(profileLocations.Name, ProfileHelper.TransformText("acct_name_", 16)))
        {
            yield break;
        }
        // A null parent, as at a volume root, yields nothing; otherwise the parent is disposed
        // when enumeration finishes.
        using (DirectoryInfo parent = profileLocations.Parent)
        {
            if (parent != null)
            {
                foreach (DirectoryInfo accountDir in parent.GetDirectories(ProfileHelper.TransformText("acct_name_*", 16)))
                {
                    // Because this is an iterator, each directory is disposed only after the
                    // consumer resumes past its yield.
                    using (accountDir)
                    {
                        if (AccountFolderRegex.IsMatch(accountDir.Name))
                        {
                            // The cast throws InvalidCastException if the volume does not
                            // implement IKeyAbstraction.
                            ImProfile profile = new ImProfile(MessengerType.WechatZfb, this, accountDir.FullName, accountDir.Name, ((IKeyAbstraction)context).Id);
                            yield return profile;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Matches the type given to every yielded profile.
    /// </summary>
    public override MessengerType GetMessengerType()
    {
        return MessengerType.WechatZfb;
    }
}
