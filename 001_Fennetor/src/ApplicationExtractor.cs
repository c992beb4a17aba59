/*
 * Turns each row of an application table file into an InstalledApplication bound to the given
 * profile and its owner, then registers it on the task with an origin. The result is true when at
 * least one row was registered.
 */
using Fennetor.IO;
using EvidenceCenter.DataModel.ApplicationData;
using EvidenceCenter.DataModel.Interfaces;

internal static class ApplicationExtractor
{
    public static bool ExtractInstalledApps(ApplicationProfile profile, FileInfo file, ContactSearchTask task)
    {
        var found = false;
        // The reader is disposed only when the method returns, so the loop enumerates records
        // while the database is still open.
        using var reader = new AppRecordReader(file);
        var originFactory = ArtifactExtensions.ResolveOriginPair(task, file, reader.SourceFile());
        foreach (var record in reader.GetApps())
        {
            var app = record;
            var installedApp = new InstalledApplication();
            installedApp.SetProfileId(profile.Id);
            installedApp.Profile = profile;
            installedApp.Account = profile.OwnerUin;
            installedApp.Name = app.application_identifier;
            profile.AttachKeyAbstraction(installedApp);
            var origin = originFactory.CreateOrigin(app, "");
            task.RegisterArtifact<InstalledApplication>(installedApp, origin);
            found = true;
        }
        return found;
    }
}
