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
    private readonly ProfileCache.ICacheQueue<Picture> ekv;

    /// <summary>
    /// Only the queue the collector creates is kept; the collector itself is local and is not stored.
    /// </summary>
    public PictureScanner(IProfile profile)
    {
        ProfileCache collector = new ProfileCache(profile);

        ekv = collector.CreateQueue<Picture>(50, new Func<IVolume, Picture, ISourceCatalog>(ArtifactFactory.CreateFromStream), null, false);
    }

    public bool Accepts(Picture picture)
    {
        return ekv.TryEnqueue(picture);
    }

    /// <summary>
    /// Release is the single cleanup path, reached only through Dispose.
    /// </summary>
    private void Release()
    {
        ekv.Flush();
    }

    public void Dispose()
    {
        this.Release();
    }

}
