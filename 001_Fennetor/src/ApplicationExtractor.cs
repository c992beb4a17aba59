using Fennetor.IO;
using EvidenceCenter.DataModel.ApplicationData;
using EvidenceCenter.DataModel.Interfaces;

internal static class ApplicationExtractor
{
    public static bool ExtractInstalledApps(ApplicationProfile profile, FileInfo file, ContactSearchTask task)
    {
        var c = false;
        using var d = new AppRecordReader(file);
        var f = ArtifactExtensions.ResolveOriginPair(task, file, d.SourceFile());
        foreach (var g in d.GetApps())
        {
            var h = g;
            var j = new InstalledApplication();
            j.SetProfileId(profile.Id);
            j.Profile = profile;
            j.Account = profile.OwnerUin;
            j.Name = h.application_identifier;
            profile.AttachKeyAbstraction(j);
            var k = f.CreateOrigin(h, "");
            task.RegisterArtifact<InstalledApplication>(j, k);
            c = true;
        }
        return c;
    }
}
