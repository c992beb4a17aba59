/*
 * Declares analyzers that recognize an application's data folders or files on a volume and report
 * each one as an application profile of a fixed type. ProfileFinder4 walks directories itself and
 * yields a profile only when both a folder-name test and a path test pass. The other analyzers
 * give their base class a folder-name, file-name or SQLite-file heuristic. Beyond that, they
 * supply only the application type, and some also supply a version.
 */
using System;
using System.Collections.Generic;
using Fennetor.Core.Evidence;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;

internal sealed class ProfileFinder4 : ProfileSearcherBase<ApplicationProfile> {
    private const string CrittercismFolderName = "com.crittercism";
    private const string PackageName = "com.nianticlabs.pokemongo";

    /// <summary>
    /// The method yields at most one profile for each directory it is given.
    /// </summary>
    protected override IEnumerable<ApplicationProfile> EnumerateProfiles2(IVolume context, DirectoryInfo directory, IList<string> paths, int depth, IList<IProfile> foundProfiles, ITaskLogger options) {
        // A negative IndexOf result means PackageName does not occur anywhere in the full path. So
        // a folder named like CrittercismFolderName under an unrelated package path produces no
        // profile.
        if (NameMatcher.IndexOf(directory.FullName, PackageName, 0) < 0) {
            yield break;
        }
        if (!NameMatcher.Matches(directory.Name, CrittercismFolderName)) {
            yield break;
        }
        // The recorded path is the matched folder itself, not the package root above it.
        yield return new ApplicationProfile(ApplicationType.PhoneGo, this, directory.FullName, DisplayName);
    }
}
internal sealed class RuMwProfileAnalyzer : ProfileFinder<ApplicationProfile> {
    private const string PackageName = "ru.mw";

    public override ProfileSearchHeuristic ProfileSearchHeuristic {
        get {
            ProfileSearchHeuristic profileSearchHeuristic = new ProfileSearchHeuristic();
            // The search matches folders named like PackageName. CreateProfile then records each
            // matched folder's full path as a Messenger profile.
            profileSearchHeuristic.FolderNameHeuristics.Add(new FilenameHeuristic("ru.mw"));
            return profileSearchHeuristic;
        }
    }

    protected override ApplicationProfile CreateProfile(IVolume context, DirectoryInfo directory) {
        return new ApplicationProfile(ApplicationType.Messenger, this, directory.FullName, DisplayName);
    }
}
internal sealed class RichNoteProfileAnalyzer2 : ProfileBase {
    private const string FolderName = "richnote";

    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased("richnote");

    public override AnalyzerVersion Version => new AnalyzerVersion {
        Major = 1,
        Minor = 0,
        Build = 1,
        Version = 1
    };

    protected override ApplicationType GetApplicationType() {
        return ApplicationType.NotesOrganizer;
    }
}
internal sealed class SdocProfileAnalyzer : ProfileBase {
    private const string SdocDatabaseName = "sdoc.db";
    public const string SdocFolderName = "sdoc";

    /// <summary>
    /// The search pairs the folder name with a SQLite heuristic for the database file name.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateSqliteFilenameBased("sdoc", new SQLiteFileHeuristic("sdoc.db"));

    protected override ApplicationType GetApplicationType() {
        return ApplicationType.Notebooks;
    }
}
internal sealed class SangoPreferencesProfileAnalyzer : BaseApplicationProfileAnalyzer {
    private const string PreferencesFileName = "com.meiqijiacheng.sango_preferences.xml";

    public override AnalyzerVersion Version => new AnalyzerVersion {
        Major = 4,
        Minor = 4,
        Build = 2
    };

    /// <summary>
    /// The search is keyed on the preferences file name rather than on a folder.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased("com.meiqijiacheng.sango_preferences.xml");

    protected override ApplicationType GetApplicationType() {
        return ApplicationType.SecureVault;
    }
}
internal class PrivacySafeProfileAnalyzer : ProfileBase {
    private const string DatabaseName = "privacy_safe.db";

    public override AnalyzerVersion Version => new AnalyzerVersion {
        Major = 10,
        Minor = 6,
        Build = 2
    };

    /// <summary>
    /// The match is made on the database file name alone.
    /// </summary>
    public override ProfileSearchHeuristic ProfileSearchHeuristic => ProfileSearchHeuristic.CreateFilenameBased("privacy_safe.db");

    protected override ApplicationType GetApplicationType() {
        return ApplicationType.HideSecrets;
    }
}
