/*
 * Wraps a source catalog's ordered item list to describe one piece of evidence: where it sits,
 * what kind its last item is, and which volume it lives on. The constructor reads the catalog once
 * to fix the volume index, kind, index and positions, while the display path is computed lazily on
 * the first GetPath call. BuildFullPath walks the items in order, opening volumes through the
 * factory as it goes and resolving each later name against the most recent volume. Volume lookups
 * use an injected factory or, when none is given, a shared cached delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Fennetor.A;
using Fennetor.IO;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Handles;
using EvidenceCenter.Base.ArtifactPathes;

public class EvidenceSource
{
    private readonly ISourceCatalog catalog;
    /// <summary>
    /// Index of the last Volume item in the catalog, or 0 when there is none; GetHandle passes it
    /// to the factory.
    /// </summary>
    private readonly int handleIndex;
    private Func<int, IVolume> factory;
    /// <summary>
    /// Cached result of GetHandle. A null result is not cached, so the next call asks the factory
    /// again.
    /// </summary>
    private IVolume handle;
    private readonly KeyAbstractionType kind;
    private readonly int index;
    private long startPosition;
    private long endPosition;
    private readonly Lazy<string> lazyPath;

    internal const char ListSeparator = ';';
    internal const char FragmentMarker = '#';
    internal const string Backslash = "\\";
    private const string NestedPathSeparator = "//";
    /// <summary>
    /// Device types whose parsed native path is kept whole by ResolveRelativePath instead of losing
    /// its first segment.
    /// </summary>
    private static readonly DeviceType[] rootedDeviceTypes;

    /// <summary>
    /// Kinds that IsOriginAllowed accepts at all; any other kind is rejected before its origin is
    /// checked.
    /// </summary>
    private static readonly HashSet<KeyAbstractionType> locatableKinds;

    public static EvidenceSource Create(IVolumeInfo volume, Func<int, IVolume> factory = null)
    {
        if (volume == null)
        {
            return null;
        }
        // The volume's label is parsed as a property chain and used as the catalog, so a volume
        // yields an instance only through its label text.
        return EvidenceSource.Create((ISourceCatalog)PropertyChain.Parse(volume.Label), factory);
    }

    public static EvidenceSource Create(ISourceCatalog catalog, Func<int, IVolume> factory = null)
    {
        if (catalog == null)
        {
            return null;
        }
        return new EvidenceSource(catalog, factory);
    }

    private EvidenceSource(ISourceCatalog catalog, Func<int, IVolume> factory)
    {
        this.catalog = catalog;
        // Only the catalog is needed here, so this runs before the factory is stored.
        this.handleIndex = this.FindHandleIndex();
        this.factory = factory;
        // Thread-safe Lazy runs ComputePath at most once, so later catalog changes do not alter
        // the path already returned.
        this.lazyPath = new Lazy<string>(new Func<string>(this.ComputePath), true);
        // Kind, index and positions come from the final item only; an empty catalog falls through
        // to Unknown, index 0 and zero positions.
        ICaseItemInfo item = this.catalog.Items.LastOrDefault<ICaseItemInfo>();
        if (item != null)
        {
            this.SetStartPosition(item.Size);
            this.SetEndPosition(item.Offset);
            this.kind = item.Kind;
            this.index = item.Index;
            return;
        }
        this.SetStartPosition(0L);
        this.SetEndPosition(0L);
        this.kind = KeyAbstractionType.Unknown;
        this.index = 0;
    }

    public bool HasValidEntry()
    {
        ICaseItemInfo entry;
        return this.TryGetEntry(out entry);
    }

    private bool TryGetEntry(out ICaseItemInfo entry)
    {
        entry = this.FindEntry();
        if (entry == null)
        {
            return false;
        }
        string name = entry.Name;
        if (string.IsNullOrEmpty(name))
        {
            return true;
        }
        // A matching entry counts as valid only when its name is empty or equals "Carved"; any
        // other name returns false while still handing the entry out.
        return TextUtil.AreEqual(name, "Carved");
    }

    private int FindHandleIndex()
    {
        // The predicate delegate is built once and kept in a static field, so repeated
        // construction reuses the same instance.
        ICaseItemInfo item = this.catalog.Items.LastOrDefault(DelegateCache.CachedPredicate ?? (DelegateCache.CachedPredicate = new Func<ICaseItemInfo, bool>(DelegateCache.SharedInstance.IsSpecialKind)));
        if (item == null)
        {
            return 0;
        }
        return item.Index;
    }

    private string ComputePath()
    {
        ICaseItemInfo entry;
        // A valid entry (empty or "Carved" name) deliberately yields an empty path; a path is
        // built only from an entry with a real name.
        if (this.TryGetEntry(out entry))
        {
            return string.Empty;
        }
        if (entry == null)
        {
            return string.Empty;
        }
        // Trailing slashes and backslashes are trimmed, so "Docs\" and "Docs/" both become "Docs".
        return EvidenceSource.NormalizePath(entry.Name).TrimEnd(new char[]
		{
			'\\',
			'/'
		});
    }

    private static string NormalizePath(string path)
    {
        bool isUnc = Path.IsUncPath(path);
        // Doubled separators collapse to single ones, which would also strip the leading pair of a
        // UNC path.
        string text = path.Replace("//", "/").Replace("\\\\", "\\");
        if (!isUnc)
        {
            return text;
        }
        // For UNC input the first character is put back in front, so "\\server\share" becomes
        // "\server\share" and then "\\server\share" again.
        return string.Format("{0}{1}", text[0], text);
    }

    private ICaseItemInfo FindEntry()
    {
        // A new matcher per call keeps its Matched flag from leaking between searches.
        EvidenceSource.EntryMatcher matcher = new EvidenceSource.EntryMatcher();
        matcher.Matched = false;
        return this.catalog.Items.LastOrDefault(new Func<ICaseItemInfo, bool>(matcher.Matches));
    }

    private static string ResolveRelativePath(string path, IVolume volume)
    {
        string result;
        if (string.IsNullOrEmpty(path))
        {
            result = string.Empty;
        }
        else if (volume == null)
        {
            result = path;
        }
        else
        {
            DeviceType diskType = volume.DeviceType();
            // Sparse anonymous images keep the name unchanged.
            if (diskType == DeviceType.DISK_TYPE_IMAGE_ANON_SPARSE)
            {
                result = path;
            }
            else if (diskType == DeviceType.DISK_TYPE_IMAGE_ANON_RAWDATA || diskType == DeviceType.DISK_TYPE_RAID || !Utils.IsPathVirtual(path))
            {
                // A null result from PathHelper becomes an empty string, which BuildFullPath then
                // skips.
                result = PathHelper.ResolvePath(path, volume) ?? string.Empty;
            }
            else
            {
                int number;
                string text;
                if (!Utils.ParseNativeFilepath(path, out number, out text))
                {
                    result = path;
                }
                else if (EvidenceSource.rootedDeviceTypes.Contains(diskType))
                {
                    result = text;
                }
                else
                {
                    // Other device types lose everything up to the first separator, so a parsed
                    // remainder "X\Users\a" gives "Users\a", and a remainder with no separator is
                    // kept whole.
                    int separatorIndex = text.IndexOfAny(new char[]
					{
						'\\',
						'/'
					});
                    if (separatorIndex == -1)
                    {
                        result = text;
                    }
                    else
                    {
                        result = text.Substring(separatorIndex + 1);
                    }
                }
            }
        }
        return result;
    }

    public string BuildFullPath()
    {
        ISourceCatalog source = this.catalog;
        if (source == null)
        {
            return null;
        }
        StringBuilder stringBuilder = new StringBuilder();
        IVolume volume = null;
        // The enumerator is disposed in finally, so an exception from the factory or path
        // resolution still releases it.
        IEnumerator<ICaseItemInfo> enumerator = source.Items.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                ICaseItemInfo item = enumerator.Current;
                KeyAbstractionType itemKind = item.Kind;
                string text = item.Name;
                if (itemKind == KeyAbstractionType.Volume)
                {
                    // A Volume name is resolved against the previous volume, so nested volumes
                    // show relative to their container; the first volume keeps its raw name.
                    if (volume != null)
                    {
                        text = EvidenceSource.ResolveRelativePath(text, volume);
                    }
                    // The factory is called once per Volume item, and the result becomes the base
                    // for every following item until the next Volume.
                    volume = this.GetFactory().Invoke(item.Index);
                }
                else if (itemKind == KeyAbstractionType.Folder)
                {
                    // "Carved" folders become empty and so add no segment.
                    if (TextUtil.AreEqual("Carved", text))
                    {
                        text = string.Empty;
                    }
                    text = EvidenceSource.ResolveRelativePath(text, volume);
                }
                else if (EvidenceSource.IsOriginAllowed(item))
                {
                    text = EvidenceSource.ResolveRelativePath(text, volume);
                }
                // Empty segments are skipped, so "//" appears only between real names; items whose
                // origin is not allowed keep their raw name.
                if (!string.IsNullOrEmpty(text))
                {
                    stringBuilder.Append(EvidenceSource.NormalizePath(text)).Append("//");
                }
            }
            // Removes the final "//" and any trailing separators of the last segment.
            return stringBuilder.ToString().TrimEnd(new char[]
			{
				'\\',
				'/'
			});
        }
        finally
        {
            if (enumerator != null)
            {
                enumerator.Dispose();
            }
        }
    }

    private static bool IsOriginAllowed(ICaseItemInfo item)
    {
        if (!EvidenceSource.locatableKinds.Contains(item.Kind))
        {
            return false;
        }
        ArtifactLocator locator = item as ArtifactLocator;
        ArtifactOrigin origin = locator != null ? locator.Origin : null;
        // Items that are not ArtifactLocator, or have no origin, pass; only a SQLite origin is
        // refused.
        if (origin == null)
        {
            return true;
        }
        return origin.Type != OriginType.SQLite;
    }

    public ISourceCatalog ToView()
    {
        // Each call wraps the catalog in a new PropertyChain.
        return new PropertyChain(this.catalog);
    }

    internal static ITaskLogger DefaultServices()
    {
        return AppServices.SecondaryStore;
    }

    private int GetHandleIndex()
    {
        return this.handleIndex;
    }

    private Func<int, IVolume> GetFactory()
    {
        Func<int, IVolume> func = this.factory;
        if (func != null)
        {
            return func;
        }
        // The default factory delegate is created once and shared by all instances that were given
        // no factory.
        if ((func = EvidenceSource.DelegateCache.CachedFactory) == null)
        {
            func = (EvidenceSource.DelegateCache.CachedFactory = new Func<int, IVolume>(EvidenceSource.DelegateCache.SharedInstance.CreateHandle));
        }
        return func;
    }

    internal void SetFactory(Func<int, IVolume> factory)
    {
        // Changing the factory does not clear a handle already cached by GetHandle.
        this.factory = factory;
    }

    public IVolume GetHandle()
    {
        IVolume volume = this.handle;
        if (volume == null)
        {
            this.handle = (volume = this.GetFactory().Invoke(this.GetHandleIndex()));
        }
        return volume;
    }

    public KeyAbstractionType GetKind()
    {
        return this.kind;
    }

    private int GetIndex()
    {
        return this.index;
    }

    public long GetStartPosition()
    {
        return this.startPosition;
    }

    public void SetStartPosition(long value)
    {
        this.startPosition = value;
    }

    public long GetEndPosition()
    {
        return this.endPosition;
    }

    public void SetEndPosition(long value)
    {
        this.endPosition = value;
    }

    public string GetPath()
    {
        Lazy<string> lazy = this.lazyPath;
        if (lazy == null)
        {
            return null;
        }
        return lazy.Value;
    }

    [Serializable]
    private sealed class DelegateCache
    {
        internal IVolume CreateHandle(int id)
        {
            // Looks the volume up by id as a DiskSource through the application's primary filter.
            return AppServices.GetPrimaryFilter().ModelHelper.FindById<DiskSource>(id, null);
        }

        internal bool IsSpecialKind(ICaseItemInfo item)
        {
            return item.Kind == KeyAbstractionType.Volume;
        }

        public static readonly EvidenceSource.DelegateCache SharedInstance = new EvidenceSource.DelegateCache();

        public static Func<int, IVolume> CachedFactory;

        public static Func<ICaseItemInfo, bool> CachedPredicate;
    }

    private sealed class EntryMatcher
    {
        internal bool Matches(ICaseItemInfo item)
        {
            // Items that fail the origin check match only if they are Folders, and they do not set
            // Matched.
            if (!EvidenceSource.IsOriginAllowed(item))
            {
                return item.Kind == KeyAbstractionType.Folder;
            }
            // Once any allowed item has matched, later Embedded items are rejected, so the result
            // depends on the order LastOrDefault feeds items to this predicate.
            if (this.Matched && item.Kind == KeyAbstractionType.Embedded)
            {
                return false;
            }
            this.Matched = true;
            return true;
        }

        public bool Matched;
    }
}
