using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;
using Fennetor.IO;
using EvidenceCenter;
using OpenMcdf;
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
