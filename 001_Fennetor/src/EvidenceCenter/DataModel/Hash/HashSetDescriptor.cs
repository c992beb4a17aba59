/*
 * Describes a hash set, meaning a protobuf-serialized record of a label, date, database path and
 * folder layout, and provides static helpers that query and change the descriptor list held by
 * HashSetDescriptorStorage. Every static helper calls HashSetDescriptorStorage.Load() afresh, so
 * nothing is cached between calls. The add and remove helpers rebuild DescriptorList and then save
 * the whole storage item back. Database paths are stored relative to the application data root and
 * turned into full paths when read.
 */
using System.Collections.Generic;
using System.Linq;
using Fennetor.IO;
using ProtoBuf;

namespace EvidenceCenter.DataModel.Hash
{
    [ProtoContract]
    public sealed class HashSetDescriptor : IHashSetDescriptor
    {
        /// <summary>
        /// Label shown when a descriptor cannot be found or has no label.
        /// </summary>
        const string DeletedHashSetText = "[DELETED]";

        string path;
        [ProtoMember(1)]
        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        [ProtoMember(2)]
        public System.DateTime Date { set; get; }

        string label;
        [ProtoMember(3)]
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// Kept relative to Configuration.AppDataRootDir; WelrafenHashSetDbFullPath adds the root.
        /// </summary>
        string welrafenHashSetDbPath;
        [ProtoMember(4)]
        public string WelrafenHashSetDbPath
        {
            get { return welrafenHashSetDbPath; }
            set { welrafenHashSetDbPath = value; }
        }

        public static string ResolveStoragePath(string folderName)
        {
            return Fennetor.IO.Path.Combine(Fennetor.IO.Configuration.AppDataRootDir, folderName);
        }

        /// <summary>
        /// For example, if no stored descriptor has id 5, FindById(5) returns null and this returns
        /// "[DELETED]".
        /// </summary>
        public static string GetLabelById(int hashSetDescriptorId)
        {
            return GetLabelOrDeleted(FindById(hashSetDescriptorId));
        }

        public static string GetLabelOrDeleted(HashSetDescriptor hashSetDescriptor)
        {
            if (hashSetDescriptor == null)
            {
                return DeletedHashSetText;
            }

            // A descriptor that exists but has a null label is reported the same way as a missing
            // one.
            return (hashSetDescriptor.Label ?? DeletedHashSetText);
        }
        public string WelrafenHashSetDbFullPath
        {
            get
            {
                return Fennetor.IO.Path.Combine(Fennetor.IO.Configuration.AppDataRootDir, WelrafenHashSetDbPath);
            }
        }

        int foldersCount;
        [ProtoMember(7)]
        public int FoldersCount
        {
            get { return foldersCount; }
            set { foldersCount = value; }
        }

        int filesInFolder;
        [ProtoMember(8)]
        public int FilesInFolder
        {
            get { return filesInFolder; }
            set { filesInFolder = value; }
        }

        int prefixLength;
        [ProtoMember(9)]
        public int PrefixLength
        {
            get { return prefixLength; }
            set { prefixLength = value; }
        }

        public int HashInfoLineLength
        {
            get { return 250; }
        }

        int id;
        [ProtoMember(10)]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        private bool isSelected;
        [ProtoMember(11)]
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        private HashSetDescriptorType type;
        [ProtoMember(12)]
        public HashSetDescriptorType Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Puts "#" in front of the id's text from NameMatcher.ToInvariantString.
        /// </summary>
        private static string FormatId(int id)
        {
            return "#" + NameMatcher.ToInvariantString(id);
        }

        /// <summary>
        /// Returns a copy of the loaded list, so changing the result does not change storage.
        /// </summary>
        public static IReadOnlyList<IHashSetDescriptor> GetAllDescriptors()
        {
            return HashSetDescriptorStorage.Load().DescriptorList.ToList();
        }

        public static void RemoveDescriptors(IReadOnlyList<IHashSetDescriptor> descriptorsToHighlight)
        {
            // Null or empty input returns before storage is loaded, so nothing is saved.
            if (descriptorsToHighlight == null || descriptorsToHighlight.Count == 0)
            {
                return;
            }

            // Ids go into a hash set, which keeps the per-descriptor membership test cheap.
            var context = new { Ids = new HashSet<int>(descriptorsToHighlight.Select(descriptor => descriptor.Id)) };

            HashSetDescriptorStorage storageItem = HashSetDescriptorStorage.Load();
            // Every stored descriptor whose Id matches any given one is dropped, and the rest keep
            // their order.
            storageItem.DescriptorList = new List<HashSetDescriptor>(storageItem.DescriptorList.Where(descr => !context.Ids.Contains(descr.Id)));
            HashSetDescriptorStorage.Save(storageItem);
        }

        public static void AddDescriptors(IReadOnlyList<IHashSetDescriptor> hashSetDescriptors)
        {
            HashSetDescriptorStorage storageItem = HashSetDescriptorStorage.Load();

            // The stored list is replaced, not appended to, so afterwards storage holds exactly
            // the given descriptors.
            storageItem.DescriptorList = new List<HashSetDescriptor>();

            // Each element is cast to HashSetDescriptor, so an IHashSetDescriptor of another type
            // throws InvalidCastException.
            foreach(HashSetDescriptor hashSet in hashSetDescriptors)
            {
                // An unset id is assigned from NextId. If NextId is 7 and two new descriptors
                // arrive, they get 7 and 8, and NextId ends at 9 when it is saved.
                if (hashSet.Id <= 0)
                {
                    hashSet.Id = storageItem.NextId++;
                }

                storageItem.DescriptorList.Add(hashSet);
            }

            HashSetDescriptorStorage.Save(storageItem);
        }

        public static IReadOnlyList<HashSetDescriptor> GetDescriptorsByIds(IEnumerable<int> ids)
        {
            // A null id sequence yields an empty list rather than an exception.
            if (ids == null)
            {
                return new List<HashSetDescriptor>();
            }

            var context = new { Ids = new HashSet<int>(ids) };

            // The results follow storage order, not the order of the ids, and duplicate ids return
            // a descriptor only once.
            return HashSetDescriptorStorage.Load().DescriptorList.Where(h => context.Ids.Contains(h.Id)).ToList();
        }

        public static HashSetDescriptor FindById(int id)
        {
            var context = new { HashSetId = id };

            // Returns the first match, or null if none, which GetLabelOrDeleted turns into
            // "[DELETED]".
            return HashSetDescriptorStorage.Load().DescriptorList.FirstOrDefault(h => h.Id == context.HashSetId);
        }

        public bool IsDbValid
        {
            // The hash set database counts as valid only if its full path exists as a directory.
            get { return System.IO.Directory.Exists(WelrafenHashSetDbFullPath); }
        }
    }
}
