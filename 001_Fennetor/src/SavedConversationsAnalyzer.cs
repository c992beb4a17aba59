/*
 * Yields one ImProfile, created from the file by ImProfileFactory.CreateFromFile, when the
 * application profile's name matches the text ProfileHelper.TransformText returns; otherwise the
 * sequence is empty.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using System;
using System.Collections.Generic;

[Serializable]
internal sealed class SavedConversationsAnalyzer : MessengerSearcherAltBase
{
    [NonSerialized] private const string SavedConversationsDb = "saved_conversations.db";
    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo systemProfile, FileInfo appProfile, IList<string> diskPaths, int id, IList<IProfile> allOwners, ITaskLogger filesPreamblesProvider)
    {
        if (!NameMatcher.AreEqual(appProfile.Name, ProfileHelper.TransformText("", 18)))
            yield break;

        yield return ImProfileFactory.CreateFromFile(this, appProfile, context, "", "", "", "");
    }
    /// <summary>
    /// Profiles found by this searcher are tagged with MessengerType.WeChat.
    /// </summary>
    public override MessengerType GetMessengerType() => MessengerType.WeChat;
}
