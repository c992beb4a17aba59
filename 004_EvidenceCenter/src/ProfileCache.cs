/*
 * Collects database file records for one profile and writes them in chunks. Callers get a queue
 * from CreateQueue and push records with TryEnqueue. When the buffer reaches the chunk size and
 * the profile has a positive Id, the queue swaps out its buffer and stamps each record with the
 * profile and disk ids, plus an optional path. It then passes the records through an
 * EvidenceWriter and, unless raise_exception is set, enqueues their keys on ProfileWorkQueue.
 * Every queue created by one cache updates that cache's Count.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Interfaces;

public class ProfileCache
{
    /// <summary>
    /// Число добавленных объектов
    /// </summary>
    public int Count { get; private set; }

    private readonly IProfile _profile;

    public ProfileCache(IProfile profile)
    {
        this._profile = profile;
    }

    public ICacheQueue<TDbFile> CreateQueue<TDbFile>(int chunk_size, Func<IVolume, TDbFile, ISourceCatalog> path_func = null, Func<TDbFile, bool> filter = null, bool raise_exception = false) where TDbFile : DbFile
    {
        return new CacheQueue<TDbFile>(this, chunk_size, path_func, filter, raise_exception);
    }

    private IReadOnlyCollection<TDbFile> UpdateProperties<TDbFile>(IReadOnlyCollection<TDbFile> packet, Func<IVolume, TDbFile, ISourceCatalog> path_func) where TDbFile : DbFile
    {
        if (packet == null)
        {
            // A null packet becomes an empty array, so Add finds nothing to write.
            return Array.Empty<TDbFile>();
        }
        if (packet.Any())
        {
            var list = packet.ToList();
            foreach (var a in list)
            {
                ((ProfileRecord2<DbFile>)a).SetProfileId(((IKeyAbstraction)_profile).Id);
                ((DiskBackedEntity<DbFile>)a).SetDiskId(_profile.DiskId);
                // Without path_func, NotStoredArtifactPath stays as the caller set it.
                if (path_func != null)
                {
                    a.NotStoredArtifactPath = path_func(_profile.Disk, a);
                }
            }

            return list;
        }

        return Array.Empty<TDbFile>();
    }

    private static int Add<TDbFile>(IReadOnlyCollection<TDbFile> packet, Func<TDbFile, bool> filter, bool raise_exception) where TDbFile : DbFile
    {
        // An empty batch returns 0 without creating a writer or enqueuing any keys.
        if (!packet.Any())
        {
            return 0;
        }
        int count;
        using (var writer = new EvidenceWriter())
        {
            count = DbFile.CountItems(packet, writer, filter);
        }
        // Keys go to ProfileWorkQueue only when raise_exception is false.
        if (!raise_exception)
        {
            ProfileWorkQueue.EnqueueKeys((IEnumerable<IProfileItemKeyAbstraction>)packet);
        }
        return count;
    }

    public interface ICacheQueue<TDbFile> where TDbFile : DbFile
    {
        /// <summary>
        /// Добавляет объект и возвращает признак того, что блок был записан в БД.
        /// </summary>
        bool TryEnqueue(TDbFile analyze_result);

        /// <summary>
        /// Принудительная запись посылки.
        /// </summary>
        void Flush();

        IReadOnlyCollection<TDbFile> DequeueAll();
    }

    class CacheQueue<TDbFile> : ICacheQueue<TDbFile> where TDbFile : DbFile
    {
        private readonly ProfileCache im;

        private readonly int chunk_size;

        private readonly Func<IVolume, TDbFile, ISourceCatalog> path_func;

        private readonly Func<TDbFile, bool> filter;

        private readonly bool raise_exception;
        
        /// <summary>
        /// Для многопоточного режима
        /// </summary>
        private ConcurrentQueue<TDbFile> _packet = new ConcurrentQueue<TDbFile>();

        private readonly object _packet_lock = new object();
        public CacheQueue(ProfileCache im, int chunk_size, Func<IVolume, TDbFile, ISourceCatalog> path_func, Func<TDbFile, bool> filter, bool raise_exception)
        {
            this.im = im;
            this.chunk_size = chunk_size;
            this.path_func = path_func;
            this.filter = filter;
            this.raise_exception = raise_exception;
        }

        public bool TryEnqueue(TDbFile analyze_result)
        {
            if (analyze_result == null)
            {
                return false;
            }

            // This lock pairs with the one in DequeueAll, so an item cannot land in a buffer that
            // is being swapped out.
            lock (_packet_lock)
            {
                _packet.Enqueue(analyze_result);
            }
            // Count includes every non-null item accepted, including items that have not been
            // written yet.
            im.Count = im.Count + 1;

            // While the profile Id is not positive, items only accumulate. For example, with
            // chunk_size 3 and Id 0, three calls return false. Once the Id is set, the fourth call
            // sees 4 items, which is at least 3, and flushes all four.
            if (((IKeyAbstraction)im._profile).Id <= 0)
            {
                return false;
            }
            if (_packet.Count < chunk_size)
            {
                return false;
            }

            Flush();
            return true;
        }

        public void Flush()
        {
            // Flush writes whatever is buffered regardless of chunk size or profile Id. An empty
            // buffer results in no write.
            ProfileCache.Add(DequeueAll(), filter, raise_exception);
        }

        public IReadOnlyCollection<TDbFile> DequeueAll()
        {
            ConcurrentQueue<TDbFile> taken;
            lock (_packet_lock)
            {
                // The buffer is replaced with a fresh queue, so later enqueues start a new batch
                // while the taken one is stamped and written.
                taken = Interlocked.Exchange(ref _packet, new ConcurrentQueue<TDbFile>());
            }
            return im.UpdateProperties(taken, path_func);
        }
    }
}
