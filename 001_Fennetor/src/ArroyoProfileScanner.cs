/*
 * Yields an application profile of type Arroyo for a file met during a volume scan. It does so
 * only when the file's name matches a transformed name and the same directory also holds files
 * matching a transformed pattern. At most one profile comes from each call.
 */
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;
using DirectoryInfo = Fennetor.IO.DirectoryInfo;
using FileInfo = Fennetor.IO.FileInfo;

internal sealed class ArroyoProfileScanner : TypedProfileBase<ApplicationProfile>
{
    private const string p = "arroyo.db";

    private const string e = "main.db";

    protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume context, DirectoryInfo directory, FileInfo file, IList<string> fileNames, int depth, IList<IProfile> existingProfiles, ITaskLogger options)
    {
        // The name test runs first, so the directory is only listed for files whose name already
        // matches.
        if (NameMatcher.AreEqual(file.Name, ProfileHelper.TransformText("", 4)) && directory.GetFiles(ProfileHelper.TransformText("", 4)).Any())
        {
            // The volume must also implement IKeyAbstraction, or this cast throws
            // InvalidCastException.
            yield return new ApplicationProfile(ApplicationType.Arroyo, this, file.FullName, DisplayName, ((IKeyAbstraction)context).Id, file.Name, false);
        }
    }

    /// <summary>
    /// Each read builds a new version object, here 11.0.0.0.
    /// </summary>
    public override global::EvidenceCenter.Base.AnalyzerVersion Version => new global::EvidenceCenter.Base.AnalyzerVersion
    {
        Major = 11,
        Minor = 0,
        Revision = 0,
        Version = 0
    };
}
