using Fennetor.IO;
using EvidenceCenter.DataModel.ApplicationData;
using EvidenceCenter.DataModel.Interfaces;

internal static class ApplicationExtractor
{
    public static bool ExtractInstalledApps(ApplicationProfile A_0, FileInfo A_1, ContactSearchTask A_2)
    {
        var c = false;
        using var d = new AppRecordReader(A_1);
        var f = ArtifactExtensions.ResolveOriginPair(A_2, A_1, d.SourceFile());
        foreach (var g in d.GetApps())
        {
            var h = g;
            var j = new InstalledApplication();
            j.SetProfileId(A_0.Id);
            j.Profile = A_0;
            j.Account = A_0.OwnerUin;
            j.Name = h.application_identifier;
            A_0.AttachKeyAbstraction(j);
            var k = f.CreateOrigin(h, "");
            A_2.RegisterArtifact<InstalledApplication>(j, k);
            c = true;
        }
        return c;
    }
}
