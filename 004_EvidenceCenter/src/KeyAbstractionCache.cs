using System;
using System.Collections.Specialized;
using EvidenceCenter.Base;
using System.Runtime.Caching;

public sealed class KeyAbstractionCache : IDisposable
{
    /// <summary>
    /// Passed as text because the MemoryCache configuration collection holds only strings.
    /// </summary>
    private const string cacheMemoryLimitMegabytes = "100";

    private static readonly NameValueCollection cacheSettings;

    private static readonly CacheItemPolicy itemPolicy;

    private readonly MemoryCache cache;

    private readonly Func<KeyAbstractionType, int, object> factory;

    /// <summary>
    /// Initializes a new instance of the <see cref="KeyAbstractionCache"/> class
    /// with the specified cache name.
    /// </summary>
    /// <param name="name">A unique name for the <see cref="T:System.Runtime.Caching.MemoryCache" /> instance.</param>
    public KeyAbstractionCache(string name) => cache = new MemoryCache(name, cacheSettings);

    /// <summary>
    /// Initializes a new instance of the <see cref="KeyAbstractionCache"/> class
    /// with the specified cache name and custom object retrieval.
    /// </summary>
    /// <param name="name">A unique name for the <see cref="T:System.Runtime.Caching.MemoryCache" /> instance.</param>
    /// <param name="factory">The factory to retrieve a custom object.</param>
    /// <remarks>for testing purposes only</remarks>
    [Obsolete("For testing purposes only")]
    private KeyAbstractionCache(string name, Func<KeyAbstractionType, int, object> factory)
        : this(name)
    {
        // When set, the factory is tried before the loader on every cache miss.
        this.factory = factory;
    }

    /// <summary>
    /// Gets profile.
    /// </summary>
    /// <param name="parent">Parent profile.</param>
    /// <returns>Profile instance.</returns>
    public IProfile Get2(IProfile parent)
    {
        // Anything that is not an IKeyAbstraction returns null and is not cached.
        var keyAbstraction = parent as IKeyAbstraction;
        // The loader ignores its arguments and returns the parent itself, so the parent is cached
        // under its own type and id. If an entry already exists under that key, it is returned
        // instead.
        return keyAbstraction == null
            ? null
            : (IProfile)this.GetOrLoad(keyAbstraction.KeyAbstractionType, keyAbstraction.Id, keyAbstraction.Id, (kat, _1, _2) => parent);
    }

    /// <summary>
    /// Gets specified element.
    /// </summary>
    /// <typeparam name="T">Element type.</typeparam>
    /// <param name="kat">Element type.</param>
    /// <param name="id">Element id.</param>
    /// <param name="parentId">
    /// Element's parent id (optional).</param>
    /// <returns>Element instance.</returns>
    public T GetTyped<T>(KeyAbstractionType kat, int id, int parentId = -1)
        where T : class, IKeyAbstraction
        => this.GetOrLoad<T>(kat, id, parentId, Load<T>);

    /// <summary>
    /// Creates new instance of <see cref="KeyAbstractionCache"/> class with
    /// the specified cache name and custom object retrieval.
    /// </summary>
    /// <param name="name">A unique name for the <see cref="T:System.Runtime.Caching.MemoryCache" /> instance.</param>
    /// <param name="factory">The factory to retrieve a custom object.</param>
    /// <returns>Instance of <see cref="KeyAbstractionCache"/> class.</returns>
    public static KeyAbstractionCache Create(string name, Func<KeyAbstractionType, int, object> factory)
        => new KeyAbstractionCache(name, factory);

    /// <summary>
    /// Gets specified item.
    /// </summary>
    /// <param name="kat">Item type.</param>
    /// <param name="id">Item id.</param>
    /// <param name="parentId">Item parent id (optional).</param>
    /// <returns>Item data.</returns>
    public static T Load<T>(KeyAbstractionType kat, int id, int parentId = -1)
        where T : class, IKeyAbstraction
        => SearchItem2.CreateKeyAbstraction(kat, id, parentId) as T;

    /// <summary>
    /// Tries to get specified item from cache or the loader.
    /// </summary>
    /// <typeparam name="T">Item type.</typeparam>
    /// <param name="kat">Item type.</param>
    /// <param name="id">Item id.</param>
    /// <param name="parentId">Item parent id (optional).</param>
    /// <param name="loader">Item loader.</param>
    /// <returns>Item data.</returns>
    private T GetOrLoad<T>(
        KeyAbstractionType kat,
        int id,
        int parentId,
        Func<KeyAbstractionType, int, int, T> loader)
        where T : class, IKeyAbstraction
    {
        // The key ignores parentId, so items with the same type and id share one entry whatever
        // their parent. For example, id 42 gives "<kat name>_42".
        var cacheKey = KeyAbstractionCache.GetCacheKey(kat, id);
        // The "as T" cast means an entry cached under this key with a different type counts as a
        // miss and is loaded again.
        var item = cache.Get(cacheKey) as T;
        if (item != null) return item;

        // With no loader the result is null even when a factory is set. Otherwise a non-null
        // factory result takes precedence over the loader.
        item = loader == null
            ? null
            : ((this.factory?.Invoke(kat, id) as T) ?? loader(kat, id, parentId));
        // Null results are not cached, so each later request for a missing item calls the loader
        // again. MemoryCache.Add keeps an existing entry and does not overwrite it.
        if (item != null) cache.Add(cacheKey, item, itemPolicy);
        return item;
    }

    /// <summary>
    /// Gets cache id.
    /// </summary>
    /// <param name="kat">Item <see cref="KeyAbstractionType"/>.</param>
    /// <param name="id">Item id.</param>
    /// <returns>Cache id string.</returns>
    private static string GetCacheKey(KeyAbstractionType kat, int id)
        => $"{kat}_{id}";

    // IDisposable

    /// <summary>
    /// Disposes objects.
    /// </summary>
    public void Dispose()
        => cache.Dispose();

    /// <summary>
    /// Initializes the <see cref="KeyAbstractionCache"/> class.
    /// </summary>
    static KeyAbstractionCache()
    {
        // MemoryCache reads this limit as a string in megabytes. Beyond it, entries are evicted.
        cacheSettings = new NameValueCollection
        {
            { "cacheMemoryLimitMegabytes", cacheMemoryLimitMegabytes },
        };
        // The expiry timer restarts on each access, so an item stays cached until it has gone
        // three minutes without a read.
        itemPolicy = new CacheItemPolicy
        {
            SlidingExpiration = TimeSpan.FromMinutes(3),
        };
    }
}
