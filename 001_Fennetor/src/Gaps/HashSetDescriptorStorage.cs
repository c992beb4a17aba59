using System.Collections.Generic;
using ProtoBuf;

namespace EvidenceCenter.DataModel.Hash
{
    /// <summary>
    /// The hash sets the user has made, kept in one protobuf file under the application data
    /// folder, with the next id to hand out (ids are never reused).
    /// </summary>
    [ProtoContract]
    internal sealed class HashSetDescriptorStorage
    {
        private const string FolderName = "HashSets";

        private const string FileName = "HashSetDescriptors.bin";

        [ProtoMember(1)]
        public List<HashSetDescriptor> DescriptorList { get; set; } = new List<HashSetDescriptor>();

        [ProtoMember(2)]
        public int NextId { get; set; } = 1;

        private static string StoragePath
        {
            get { return System.IO.Path.Combine(Fennetor.IO.Configuration.AppDataRootDir, FolderName, FileName); }
        }

        /// <summary>The stored list; an empty one while nothing has been saved.</summary>
        public static HashSetDescriptorStorage Load()
        {
            string path = StoragePath;
            if (!System.IO.File.Exists(path))
            {
                return new HashSetDescriptorStorage();
            }
            using (System.IO.FileStream stream = System.IO.File.OpenRead(path))
            {
                HashSetDescriptorStorage storage = Serializer.Deserialize<HashSetDescriptorStorage>(stream);
                if (storage.DescriptorList == null)
                {
                    storage.DescriptorList = new List<HashSetDescriptor>();
                }
                return storage;
            }
        }

        public static void Save(HashSetDescriptorStorage storage)
        {
            string path = StoragePath;
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            using (System.IO.FileStream stream = System.IO.File.Create(path))
            {
                Serializer.Serialize(stream, storage);
            }
        }
    }
}
