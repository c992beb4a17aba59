/*
 * Yields at most one Samsung Messages profile for a file whose name matches "storage" and that
 * holds a "storage" table. The profile name and description come from the parent folder's name,
 * and the class also reports a fixed analyzer version.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class ApplicationProfileSource : TypedProfileBase<ApplicationProfile>
{
    private const string packageName = "storage";
    internal const string RctMessageKey = "RCT_MESSAGE";

    protected override IEnumerable<ApplicationProfile> LoadProfiles(IVolume iKeyAbstraction, DirectoryInfo parent, FileInfo profileFileInfo,
        IList<string> resourceList, int supportedSQLTableVersion, IList<IProfile> profiles,
        ITaskLogger context)
    {
        // If either check fails, the iterator yields nothing.
        if (NameMatcher.AreEqual(profileFileInfo.Name, packageName) && SqliteDatabase.FileContainsTable(profileFileInfo, @"storage", context))
        {
            string desc;
            yield return new ApplicationProfile(ApplicationType.SamsungMessages, this, profileFileInfo.FullName,
                GetApplicationName(parent, out desc), iKeyAbstraction.Id, desc, false);
        }
    }
    private string GetApplicationName(DirectoryInfo folder, out string packageName)
    {
        var dir = folder.Name;
        packageName = string.Empty.ToString();
        // A folder named "12345" (all digits) or with an empty name gives DisplayName and an empty
        // description, while "com.app" is returned for both.
        if (dir.Any(i => !char.IsDigit(i)))
        {
            packageName = dir;
            return dir;
            
        }
        return DisplayName;
    }
    public override AnalyzerVersion Version
    {
        get
        {
            return new AnalyzerVersion()
            {
                Major = 5,
                Minor = 2,
                Build = 0,
                Version = 1
            };
        }
    }

}
