using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using FennetorB.CasePreview;
using Fennetor.Core.Databases.Sqlite;
using Fennetor.Core.Databases.Sqlite.DictionaryWriters;
using Fennetor.IO;
using Fennetor.Core.Tasks;
using Fennetor.IO.Debug;
using Fennetor.IO.Info;
using Fennetor.IO.Iterator;
using Fennetor.IO.Sqlite;
using Fennetor.Setup;
using Fennetor.StandardArtifacts.ApplicationData;
using Fennetor.System.IO;
using FennetorB.Features.InputFile;
using Fennetor.Core.Features.Thumbnails;
using FennetorB.Features.Thumbnails;
using Fennetor.IO.Physical;
using EvidenceCenter;
using EvidenceCenter.AppData;
using OpenMcdf;
using Fennetor.StandardArtifacts.BrowsingHistory;
using EvidenceCenter.Base.BrowsingHistory;
using Fennetor.StandardArtifacts.BrowsingHistory.Advanced;
using Microsoft.Win32;

public sealed partial class PictureScanner : IDisposable
{
    /// <summary>
    /// Only the result of collector.l is kept; the collector itself is local and is not stored.
    /// </summary>
    public PictureScanner(IProfile profile)
    {
        PictureCollector collector = new PictureCollector(profile);

        ekv = collector.l<Picture>(50, new Func<IVolume, Picture, ScanResult>(PictureFilter.l), null, false);
    }

    public bool Accepts(Picture picture)
    {
        return ekv.zt(picture);
    }

    /// <summary>
    /// Release is the single cleanup path, reached only through Dispose.
    /// </summary>
    private void Release()
    {
        ekv.z0();
    }

    public void Dispose()
    {
        this.Release();
    }

}
