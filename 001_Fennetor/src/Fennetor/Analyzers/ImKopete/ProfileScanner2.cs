/*
 * Searches a volume for messenger log folders by walking a fixed chain of nested folders below a
 * root that must itself be named "logs", yielding a profile for each deepest folder that passes a
 * content check. The walk is lazy, so each profile is created only as the caller advances, and
 * each directory is disposed once its branch ends or enumeration stops early.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using Fennetor.Resources;
using EvidenceCenter.Base.Analyzers.Messenger;
namespace Fennetor.Analyzers.ImKopete;

internal sealed class ProfileScanner2 : MessengerSearcherBase {
    private const string KopeteName = "kopete";
    private const string LogsName = "logs";
    private const string XmlPattern = "*.xml";
    protected override IEnumerable<ImProfile> EnumerateProfiles2(IVolume context, DirectoryInfo root, IList<string> names, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        // Any other root yields nothing, so only "logs" roots are descended.
        if (!NameMatcher.AreEqual(root.Name, "logs"))
        {
            yield break;
        }
        foreach (DirectoryInfo directory in root.GetDirectories("kopete"))
        {
            using (directory)
            {
                foreach (DirectoryInfo directory2 in directory.GetDirectories("logs"))
                {
                    using (directory2)
                    {
                        foreach (DirectoryInfo directory3 in directory2.GetDirectories("logs"))
                        {
                            using (directory3)
                            {
                                if (IsLogDirectory(directory3))
                                {
                                    yield return ImProfileFactory.CreateFromDirectory(this, directory3, context, "", "");
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// True only when the folder has no "kopete" subfolder and holds at least one "logs" file.
    /// </summary>
    private static bool IsLogDirectory(DirectoryInfo directory)
    {
        if (!directory.GetDirectoryNames("kopete").Any())
        {
            return directory.GetFileNames("logs").Any();
        }
        return false;
    }
    public override MessengerType GetMessengerType()
    {
        return MessengerType.Kopete;
    }
}
