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
            j.a(A_0.Id);
            j.l(A_0);
            j.a(A_0.a());
            j.t(h.application_identifier);
            A_0.l(j);
            var k = f.l(h, "");
            A_2.l<InstalledApplication>(j, k);
            c = true;
        }
        return c;
    }
}
