/*
 * Yields one ImProfile when the application profile's file name matches the text from
 * ProfileHelper.TransformText; for any other file it yields nothing.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;

[Serializable]
internal sealed class WickrAnalyzer : MessengerSearcherAltBase
{
    [NonSerialized] private const string WickrDbFileName = "wickr_db.sqlite";

    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context,
        DirectoryInfo systemProfile,
        FileInfo appProfile, IList<string> diskPaths, int id, IList<IProfile> allOwners,
        ITaskLogger filesPreamblesProvider)
    {
        if (!NameMatcher.AreEqual(appProfile.Name, ProfileHelper.TransformText("", 5)))
            yield break;

        // Unlike the CreateFromFile calls in the other analyzers, this builds the profile from the
        // file's full path and name strings plus the volume, not from the FileInfo itself.
        yield return ImProfileFactory.CreateFromStrings(this, appProfile.FullName, appProfile.Name, context);
    }
    
    public override MessengerType GetMessengerType() => MessengerType.Wickr;
}
