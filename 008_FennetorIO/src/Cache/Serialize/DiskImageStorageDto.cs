/*
 * Protobuf-serializable map from a cache id to a file system cache entry, with keys compared
 * case-insensitively under the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using ProtoBuf;

namespace Fennetor.IO.Cache.Serialize
{
    [ProtoContract]
    public class DiskImageStorageDto
    {
        [ProtoMember(1, Name="PartitionCache")]
        private Dictionary<string, FileSystemDto> _cache = new Dictionary<string, FileSystemDto>(StringComparer.InvariantCultureIgnoreCase);

        public bool TryGet(string cacheId, out FileSystemDto fsDto)
        {
            return _cache.TryGetValue(cacheId, out fsDto);
        }
        
        public void Add(string cacheId, FileSystemDto fsDto)
        {
            // An existing key keeps its first entry, so "Disk1" and "DISK1" count as one key and
            // the later value is dropped.
            if (!_cache.ContainsKey(cacheId))
            {
                _cache.Add(cacheId, fsDto);
            }
        }
        
        public void Merge(DiskImageStorageDto updatedDto)
        {
            // A null argument leaves the cache unchanged; otherwise only keys not already present
            // are taken.
            if (updatedDto == null) return;
            
            foreach (var pair in updatedDto._cache)
            {
                Add(pair.Key, pair.Value);
            }
        }
    }
}
