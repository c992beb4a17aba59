using System.Linq;
using FileInfo = Fennetor.IO.FileInfo;

/// <summary>
/// The list of applications in the manifest property list of a device backup: under the key
/// "Applications", one dictionary per installed application.
/// </summary>
internal static class PlistAppReader
{
    private const string ApplicationsKey = "Applications";

    private const string BundleVersionKey = "CFBundleVersion";

    /// <summary>
    /// Whether the manifest lists an application with its bundle version.
    /// </summary>
    public static bool HasBundleVersion(FileInfo file)
    {
        PlistDictionary applications;
        if (!PlistReader2.TryGetNode(PlistReader2.ParseFile(file) as PlistDictionary, ApplicationsKey, out applications))
        {
            return false;
        }
        return applications.Any(application => application.Value is PlistDictionary dictionary && dictionary.Get(BundleVersionKey) != null);
    }
}
