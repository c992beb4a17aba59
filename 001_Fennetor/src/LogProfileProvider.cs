/*
 * Yields messenger profiles lazily: the folder's name must first match a transformed pattern, then
 * two levels of subdirectories filtered by another pattern are walked, with one profile built per
 * second-level folder.
 */
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;
using System.Collections.Generic;

internal sealed class LogProfileProvider : MessengerSearcherBase
{
    private const string TP_LOGGER = "TpLogger";
    private const string LOGS = "logs";

    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo profileFolder, IList<string> hashes, int hashPartInLine, IList<IProfile> profilesToFilter, ITaskLogger scanOptions)
    {
        // Runs only when enumeration starts; a non-matching folder yields an empty sequence.
        if (!DecodeImHeader(profileFolder))
            yield break;

        foreach (var uin in profileFolder.GetDirectories(ProfileHelper.TransformText("", 18))) //subprofile
        {
            // Disposes each subfolder after its inner folders are yielded, or when enumeration is
            // abandoned.
            using (uin)
            {
                foreach (var innerFolder in uin.GetDirectories(ProfileHelper.TransformText("", 18)))
                {
                    using (innerFolder)
                    {
                        // Each inner folder is disposed right after its profile is consumed.
                        yield return ImProfileFactory.CreateFromDirectory(this, innerFolder, context, "", "");
                    }
                }
            }
        }
    }

    private static bool DecodeImHeader(DirectoryInfo dataFolder) => NameMatcher.AreEqual(dataFolder.Name, ProfileHelper.TransformText("", 15));

    /// <summary>
    /// Every profile from this searcher reports this one messenger type.
    /// </summary>
    public override MessengerType GetMessengerType() => MessengerType.WOZ_TELEGRAM_SIDE_BY_SIDE_FORKS;
}
