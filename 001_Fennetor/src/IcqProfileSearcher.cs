/*
 * Finds ICQ profiles as the base searcher walks a volume. For each file, LoadProfiles requires a
 * name match with a transformed name and a normalized directory path ending in a transformed
 * suffix. It then reads the file's unique strings, joins them and yields a profile built from the
 * file only when the joined text is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fennetor.Core;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers.Messenger;

internal sealed class IcqProfileSearcher : MessengerSearcherAltBase, IMessengerProfile, IProfileEnumerable<ImProfile>, IProfileSearchStrategy, IProgressHolder, ITaskHolder, Fennetor.Core.IProfileSearcher, Fennetor.Core.IProfileTypeInfo
{
    internal const string ProfileBasePath = "ICQ-Profile\\Base";

    private const string MraDatabaseFileName = "Mra.dbs";

    public override MessengerType GetMessengerType()
    {
        return MessengerType.ICQ;
    }

    /// <summary>
    /// Search the file structure for profiles
    /// </summary>
    /// <returns>Found profiles</returns>
    protected override IEnumerable<ImProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> filters, int depth, IList<IProfile> knownProfiles, ITaskLogger options)
    {
        if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 9)) && IsProfileBaseDirectory(directory))
        {
            // A failed read is logged through the task logger and falls back to an empty list. The
            // joined text is then empty, so the file yields no profile and no exception is raised.
            string text = string.Join(ProfileHelper.TransformText("", 9), Fennetor.Core.Logging.ExceptionHelper.SafeLoggedHandler<IEnumerable<string>>((IBasicLogger)options, () => DatabaseProfileSearcher.ReadUniqueStrings(file), new List<string>(), (Exception ex) => false, null));
            if (!string.IsNullOrEmpty(text))
            {
                yield return ImProfileFactory.CreateFromFile(this, file, context, text, "", "", "");
            }
        }
    }

    private static bool IsProfileBaseDirectory(DirectoryInfo directory)
    {
        return NameMatcher.EndsWith(Fennetor.IO.ExplicitPath.BasePath.NormalizePath(directory.FullName), ProfileHelper.TransformText("叓貱Ꝁ᫤惦", 14));
    }
}
