/*
 * Holds the package and folder names of known mobile browsers and locates downloads databases near
 * a profile folder. IsKnownPackage tests whether a path contains any known name.
 * VisitDatabaseFiles looks for the downloads database first in the given folder, then in a sibling
 * folder named download, and hands each result, which may be null, to its callback.
 */
using System;
using System.Linq;
using Fennetor.IO;

public static class BrowserPackages
{
    private const string DolphinPackage = "mobi.mgeek.TunnyBrowser";
    private const string BaiduPackage = "com.baidu.browser.inter";
    private const string MaxthonPackage = "com.mx.browser";
    private const string FirefoxPackage = "org.mozilla.firefox";
    private const string SamsungPackage = "com.sec.android.app.sbrowser";
    private const string OperaPackage = "com.opera.browser";
    private const string PuffinPackage = "com.cloudmosa.puffinFree";
    private const string QihooPackage = "com.qihoo.browser";
    private const string MercuryPackage = "com.ilegendsoft.mercury";
    private const string MaxthonName = "Maxthon";
    public const string EdgePackage = "com.microsoft.emmx";

    /// <summary>
    /// Holds the same values as the constants above, and IsKnownPackage reads only this array.
    /// </summary>
    private static readonly string[] PackageNames = new[]
    {
        "mobi.mgeek.TunnyBrowser",
        "com.baidu.browser.inter",
        "com.mx.browser",
        "org.mozilla.firefox",
        "com.sec.android.app.sbrowser",
        "com.opera.browser",
        "com.cloudmosa.puffinFree",
        "com.qihoo.browser",
        "com.ilegendsoft.mercury",
        "Maxthon",
        "com.microsoft.emmx"
    };

    internal const string DownloadsDbFile = "downloads.db", DownloadsTable = "downloads", HintTable = "hint", DataColumn = "_data";

    public static bool IsKnownPackage(string fullName)
    {
        if (fullName == null)
            return false;

        // This is an ordinal, case-sensitive substring test, so a path anywhere beneath a package
        // folder counts as known.
        return PackageNames.Any(fullName.Contains);
    }

    public static void VisitDatabaseFiles(DirectoryInfo directory, Action<FileInfo> action, Action<FileInfo> defaultMatch)
    {
        // A null directory, or a missing file, passes null to defaultMatch instead of throwing, so
        // the callback must accept null.
        using (var defaultFile = directory != null ? directory.GetFiles(DownloadsDbFile).FirstOrDefault() : null)
        {
            defaultMatch(defaultFile);
        }

        // Goes up to the parent folder and into its download subfolder; if any step is missing,
        // action receives null.
        using (var parent = directory != null ? directory.Parent : null)
        using (var downloadDir = parent != null ? parent.GetDirectories("download").FirstOrDefault() : null)
        using (var downloadDB = downloadDir != null ? downloadDir.GetFiles(DownloadsDbFile).FirstOrDefault() : null)
        {
            action(downloadDB);
        }
    }
}
