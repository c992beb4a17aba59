/*
 * Yields at most one application profile for each directory it is given, and only when that
 * directory and its parent both match the name from ProfileHelper.TransformText with argument 16.
 * The checks run lazily inside an iterator. The parent handle opened at the start is therefore
 * disposed only when enumeration finishes or is stopped early.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Fennetor.Core;
using Fennetor.IO;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel.Interfaces;

/// <summary>
/// Biome App Intent Analyzer class
/// </summary>
internal sealed class AppIntentProfileScanner : ProfileSearcherBase<ApplicationProfile>
{
    public new const string AppIntentDisplayName = "Biome App Intent";
    public new const string VisibilityKeyword = "public";
    private const string AppIntentFolderName = "AppIntent";

    protected override IEnumerable<ApplicationProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> profiles, ITaskLogger options)
    {
        using (DirectoryInfo parent = directory.Parent)
        {
            if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", 16), ((System.IO.FileSystemInfo)directory).Name))
            {
                yield break;
            }

            var text = ProfileHelper.TransformText("", 16);
            // A directory with no parent gives a null name here, and that null goes to the matcher
            // as it is.
            string parentName = parent != null ? ((System.IO.FileSystemInfo)parent).Name : null;
            if (!NameMatcher.AreEqual(text, parentName))
            {
                yield break;
            }

            // The profile records the directory's full path, takes the matched name as its display
            // name, and is tied to the volume's Id.
            yield return new ApplicationProfile(this.GetApplicationType(), (IProfileSearchStrategy)this, ((System.IO.FileSystemInfo)directory).FullName, ProfileHelper.TransformText("", 16), ((IKeyAbstraction)context).Id, string.Empty, false);
        }
    }

    [SpecialName]
    private ApplicationType GetApplicationType()
    {
        return (ApplicationType)116;
    }
}
