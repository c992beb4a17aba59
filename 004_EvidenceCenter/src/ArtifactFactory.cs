/*
 * Builds ISourceCatalog chains that locate evidence artifacts: each CreateFrom method turns a
 * mail, folder, contact, file, video or geolocation into a path item via ArtifactPathFactory and,
 * through AppendItems, appends it after the items of a parent catalog. Every such build runs
 * inside CreateArtifact, which hands the factory lambda to SafeInvoker with the shared logger.
 * Other helpers read a serial, total size or free size from keys that are IArtifactRecord2,
 * returning an empty string or 0 for other keys.
 */
using Fennetor.Core.Logging;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.Base.Geolocation;
using EvidenceCenter.DataModel.Video.View;
using System;

public static class ArtifactFactory
{
    /// <summary>
    /// Same object that ResolveKeyName and the size readers pass directly to SafeInvoker.
    /// </summary>
    private static ITaskLogger Logger
    {
        get
        {
            return AppServices.SecondaryStore;
        }
    }

    /// <summary>
    /// Null or empty paths give null instead of an entry.
    /// </summary>
    public static IVolumeInfo OpenPath(string path)
    {
        if (!string.IsNullOrEmpty(path))
        {
            return new ArtifactEntry(path);
        }

        return null;
    }

    /// <summary>
    /// Every CreateFrom method funnels through here; the null from EmptyChain and an empty callback
    /// are passed alongside the factory.
    /// </summary>
    internal static ISourceCatalog CreateArtifact(Func<ISourceCatalog> factory)
    {
        return SafeInvoker.GetWithLogger<ISourceCatalog>((IBasicLogger)Logger, factory, EmptyChain(), () => { }, null);
    }

    /// <summary>
    /// Copies the parent's items in order, then adds the new item last, so source items A, B and
    /// item C give the chain A, B, C; a null source yields a one-item chain and a null item yields
    /// null.
    /// </summary>
    public static PropertyChain AppendItems(ISourceCatalog source, ICaseItemInfo item)
    {
        if (item == null)
        {
            return null;
        }

        PropertyChain chain = new PropertyChain();
        if (source != null)
        {
            foreach (ICaseItemInfo existing in source.Items)
            {
                chain.Add(existing);
            }
        }

        chain.Add(item);
        return chain;
    }

    public static string ResolveKeyName(IKeyAbstraction key, Func<int, IVolume> volumeFactory = null)
    {
        IArtifactRecord2 record = key as IArtifactRecord2;
        if (record == null)
        {
            return string.Empty;
        }

        return SafeInvoker.GetWithLogger<string>((IBasicLogger)AppServices.SecondaryStore, () =>
        {
            IVolumeInfo volume = record.ArtifactPath;
            if (volume == null)
            {
                return string.Empty;
            }

            ArtifactEntry entry = volume as ArtifactEntry;
            EvidenceSource evidenceSource = entry != null ? entry.Metadata : null;
            // Only an ArtifactEntry carrying metadata receives volumeFactory, and it receives it
            // before Serial is read below.
            if (evidenceSource != null)
            {
                evidenceSource.SetFactory(volumeFactory);
            }

            return volume.Serial;
        }, string.Empty, null, null);
    }

    public static long ReadKeySize(IKeyAbstraction key)
    {
        IArtifactRecord2 record = key as IArtifactRecord2;
        if (record == null)
        {
            return 0L;
        }

        // A missing ArtifactPath reads as size 0.
        return SafeInvoker.GetWithLogger<long>((IBasicLogger)AppServices.SecondaryStore, () => record.ArtifactPath?.TotalSize ?? 0L, 0L, null, null);
    }

    public static long ReadKeyLength(IKeyAbstraction key)
    {
        IArtifactRecord2 record = key as IArtifactRecord2;
        if (record == null)
        {
            return 0L;
        }

        // Returns FreeSize, not TotalSize; a missing path reads as 0.
        return SafeInvoker.GetWithLogger<long>((IBasicLogger)AppServices.SecondaryStore, () => record.ArtifactPath?.FreeSize ?? 0L, 0L, null, null);
    }

    public static ISourceCatalog CreateFromDbFile(ISourceCatalog source, IDbFile file)
    {
        return CreateArtifact(() => AppendItems(source, (ICaseItemInfo)ArtifactPathFactory.FromFileName(file)));
    }

    public static ISourceCatalog CreateFromContext(ISourceCatalog source, IMailFolder context)
    {
        return CreateArtifact(() => AppendItems(source, (ICaseItemInfo)ArtifactPathFactory.FromArtifact(context)));
    }

    public static ISourceCatalog CreateFromMail(ISourceCatalog source, IMail mail, IMailFolder context, ArtifactOrigin origin)
    {
        return CreateArtifact(() =>
        {
            ArtifactLocator locator = ArtifactPathFactory.FromMail(mail);
            // Without an origin, the locator keeps what FromMail set.
            if (origin != null)
            {
                locator.Origin = origin;
                locator.Size = origin.Offset;
                locator.Offset = origin.Length;
            }

            // The folder item is appended to source first, so the mail locator ends up after it in
            // the chain.
            return AppendItems(CreateFromContext(source, context), (ICaseItemInfo)locator);
        });
    }

    public static ISourceCatalog CreateFromContact(ISourceCatalog source, IContact contact)
    {
        return CreateArtifact(() => AppendItems(source, (ICaseItemInfo)ArtifactPathFactory.FromContact(contact)));
    }

    public static ISourceCatalog CreateFromStream(IVolume volume, IDbFile file)
    {
        // The parent chain comes from the carved disk lookup on volume, not from a caller-supplied
        // catalog.
        return CreateArtifact(() => AppendItems(CarvedArtifacts.ResolveDisk(volume), (ICaseItemInfo)ArtifactPathFactory.FromDbFile(file)));
    }

    public static ISourceCatalog CreateFromVideo(IVideo video, IDbFile file, long offset)
    {
        return CreateArtifact(() => AppendItems(CarvedArtifacts.ResolveDbFile((IDbFile)video), (ICaseItemInfo)ArtifactPathFactory.FromDbFileAt(file, offset)));
    }

    private static PropertyChain EmptyChain()
    {
        return null;
    }

    public static ISourceCatalog CreateFromGeolocation(ISourceCatalog source, IGeolocationData geolocation)
    {
        return CreateArtifact(() => AppendItems(source, (ICaseItemInfo)ArtifactPathFactory.FromGeolocation(geolocation)));
    }
}
