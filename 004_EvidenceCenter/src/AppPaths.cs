/*
 * Builds the program's folder and file paths from two bases: the app-data root held by
 * Fennetor.IO.Configuration, and the folder that holds the executable. Every segment added to a
 * base comes from ProfileHolder.DecodeString. ApplyConfiguration initializes the root that the
 * app-data getters read through GetAppDataRoot. ExportWithLogging copies the temp folder into a
 * target folder and then deletes the per-type files that GetSafeFileName names.
 */
using System;
using System.IO;
using System.Linq;

public static class AppPaths
{
    public const string ElasticsearchFolder = "elasticsearch";
    public const string PostgresFolder = "postgres";
    public const string BinFolderName = "bin";
    public const string SqliteFolder = "sqlite";
    public const string ModelFolder = "model";
    private const string ReportsFolderName = "Reports";
    private const string ConfigFolderName = "config";
    private const string ReaderFolderName = "Reader";
    private const string BerArchiveName = "ber.zip";
    private const string TempSortFolderName = "Temp_Sort\\";
    private const string HashSetsFolderName = "HashSets";
    public const string OptionsFolderName = "Options";
    public const string LogsFolderName = "Logs";
    public const string VolatilityFolderName = "Volatility";
    private const string ResourcesFolderName = "Resources";
    private const string NDataFolderName = "NData";
    private const string NDataSubfolderName = "NData";
    private const string XmlExtension = ".xml";
    private const string DefaultOptionsPlaceholder = "__default_options_instead_of_empty__";

    /// <summary>
    /// The getters built on GetAppDataRoot read the root that this call initializes, so this runs
    /// before they are used.
    /// </summary>
    public static void ApplyConfiguration(Fennetor.IO.Interfaces.Configuration configuration)
    {
        Fennetor.IO.Configuration.InitializeAppDataRootFolder(configuration);
    }

    public static void ApplyAppToken(byte[] token)
    {
        Fennetor.IO.Configuration.SetAppToken(token);
    }

    /// <summary>
    /// Resolved through FileUtils.GetAppDataSubPath with two decoded segments instead of being
    /// combined with GetAppDataRoot like the getters below.
    /// </summary>
    public static string GetDefaultDataFolder()
    {
        return FileUtils.GetAppDataSubPath(ProfileHolder.DecodeString("", 19), ProfileHolder.DecodeString("", 19));
    }

    public static string GetConfigFolder()
    {
        return Path.Combine(GetAppDataRoot(), ProfileHolder.DecodeString("", 15));
    }

    public static string GetBaseFolder()
    {
        return Path.Combine(GetAppDataRoot(), ProfileHolder.DecodeString("", 0));
    }

    public static string GetTempFolder()
    {
        return Path.Combine(GetAppDataRoot(), ProfileHolder.DecodeString("", 15));
    }

    public static string GetResourcesFolder()
    {
        return Path.Combine(GetAppDataRoot(), ProfileHolder.DecodeString("", 18));
    }

    /// <summary>
    /// Unlike the nearby getters, this one creates the folder when needed and returns the path that
    /// EnsureExistence hands back.
    /// </summary>
    public static string GetEnsuredFolder()
    {
        return Fennetor.IO.Directory.EnsureExistence(Path.Combine(GetAppDataRoot(), ProfileHolder.DecodeString("", 6)));
    }

    /// <summary>
    /// The executable-based getters combine Fennetor.IO.Path.ApplicationExecutableFolder with
    /// decoded segments, and this one appends three levels.
    /// </summary>
    public static string GetExecutableDataFolder()
    {
        return Path.Combine(Fennetor.IO.Path.ApplicationExecutableFolder, ProfileHolder.DecodeString("", 6), ProfileHolder.DecodeString("", 6), ProfileHolder.DecodeString("", 6));
    }

    public static string GetExecutableFolder()
    {
        return Path.Combine(Fennetor.IO.Path.ApplicationExecutableFolder, ProfileHolder.DecodeString("", 15));
    }

    public static string GetExecutableBinFolder()
    {
        return Path.Combine(Fennetor.IO.Path.ApplicationExecutableFolder, ProfileHolder.DecodeString("", 0));
    }

    public static string GetExecutableReportsFolder()
    {
        return Path.Combine(Fennetor.IO.Path.ApplicationExecutableFolder, ProfileHolder.DecodeString("", 14));
    }

    /// <summary>
    /// Any architecture that EnvironmentInfo reports other than X86 or X64 throws
    /// ArgumentOutOfRangeException. The exception also reaches callers of
    /// GetExecutableArchitectureFolder.
    /// </summary>
    public static string GetArchitectureSuffix()
    {
        var architecture = EvidenceCenter.Base.EnvironmentInfo.GetArchitecture();

        switch (architecture)
        {
            case EvidenceCenter.Base.EnvironmentInfo.Architecture.X86:
                return ProfileHolder.DecodeString("", 18);
            case EvidenceCenter.Base.EnvironmentInfo.Architecture.X64:
                return ProfileHolder.DecodeString("", 18);
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    public static string GetExecutableArchitectureFolder()
    {
        return Path.Combine(Fennetor.IO.Path.ApplicationExecutableFolder, GetArchitectureSuffix());
    }

    public static string GetExecutableResourcesFolder()
    {
        return Path.Combine(Fennetor.IO.Path.ApplicationExecutableFolder, ProfileHolder.DecodeString("", 12));
    }

    public static string GetExecutableOptionsFolder()
    {
        return Path.Combine(Fennetor.IO.Path.ApplicationExecutableFolder, ProfileHolder.DecodeString("", 7), ProfileHolder.DecodeString("", 7));
    }

    public static string GetAppDataSubfolder()
    {
        return Path.Combine(GetAppDataRoot(), ProfileHolder.DecodeString("", 4));
    }

    /// <summary>
    /// Not cached, so every app-data getter reads this property again on each call.
    /// </summary>
    public static string GetAppDataRoot()
    {
        return Fennetor.IO.Configuration.AppDataRootDir;
    }

    /// <summary>
    /// Keeps the text after the last dot and strips invalid file-name characters by splitting on
    /// them and rejoining, then appends a decoded suffix. For example, "Ns.A/B" gives "A/B", which
    /// becomes "AB" before the suffix. A name that ends in a dot leaves an empty last part, which
    /// is replaced by a decoded fallback. A null typeName throws at Split.
    /// </summary>
    public static string GetSafeFileName(string typeName)
    {
        var name = typeName.Split('.').LastOrDefault();

        if (string.IsNullOrEmpty(name))
        {
            name = ProfileHolder.DecodeString("", 6);
        }
        else
        {
            name = string.Join("", name.Split(Path.GetInvalidFileNameChars()));
        }

        return name + ProfileHolder.DecodeString("", 6);
    }

    /// <summary>
    /// Each step runs in its own RunFilteredWithLogger call, and the copy runs first, so the
    /// deletions act on what the copy placed in targetFolder.
    /// </summary>
    public static void ExportWithLogging(string targetFolder, params Type[] types)
    {
        SafeInvoker.RunFilteredWithLogger(AppServices.SecondaryStore, () =>
        {
            Fennetor.IO.Directory.EnsureExistence(targetFolder);
            Fennetor.IO.Directory.Copy(GetTempFolder(), targetFolder, true);
        }, null, null, false);

        SafeInvoker.RunFilteredWithLogger(AppServices.SecondaryStore, () =>
        {
            // type.Name has no namespace, so the dot split usually keeps it whole. One extra
            // decoded file name is deleted alongside the per-type names.
            foreach (var fileName in types.Select(type => GetSafeFileName(type.Name)).Append(ProfileHolder.DecodeString("", 7)))
            {
                var filePath = Path.Combine(targetFolder, fileName);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
        }, null, null, false);
    }

    /// <summary>
    /// Deletes the files in the temp folder through FileUtils.DeleteFilesInDirectory; nothing here
    /// creates the folder.
    /// </summary>
    public static void EnsureTempFolder()
    {
        FileUtils.DeleteFilesInDirectory(GetTempFolder());
    }
}
