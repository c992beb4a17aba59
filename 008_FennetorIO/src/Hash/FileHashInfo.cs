/*
 * Maps a file-system entry's size, path, address, folder and deleted flags, hashes and hash
 * descriptor ids to a row of the FileSystemEntry table and back. InitializeByReader fills an
 * instance from every listed column plus Id. Writes send only the three hash strings and the
 * descriptor list, and the slice criterion restricts them to the row matching @Id. Instances can
 * also be looked up by native address in a file-system cache chosen by path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.IO.Cache;
using EvidenceCenter.Database;

namespace Fennetor.IO.Hash
{
    public class FileHashInfo : IDbRecord, IRecordInitializer<FileHashInfo>
    {
        /// <summary>
        /// Kept in the same order as GetValuesToStore, which supplies Md5, Sha1, Sha256 and then
        /// the descriptor string, so each value lands in its matching column.
        /// </summary>
        private static readonly string[] fieldsToUpdate = { "Md5", "Sha1", "Sha256", "HashDescriptorIds" };
        private static readonly string[] allFields = { "Size", "FullName", "IsFolder", "IsDeleted", "NativeAddr", "NativeParentAddr", "Md5", "Sha1", "Sha256", "HashDescriptorIds" };

        private readonly List<int> hashDescriptorIds = new List<int>();
        public FileHashInfo() { }

        /// <summary>
        /// IsFile is the inverse of isFolder, and NeedToStore starts false for an entry built this
        /// way.
        /// </summary>
        public FileHashInfo(int id, long size, ulong nativeAddress, bool isFolder)
        {
            Id = id;
            Size = size;
            NativeAddress = nativeAddress;
            IsFile = !isFolder;
            NeedToStore = false;
        }

        /// <summary>
        /// Returns null for an empty path, a zero address, or a path with no cached file system;
        /// otherwise the cache helper does the lookup.
        /// </summary>
        public static FileHashInfo CreateFromCache(string path, ulong inumAddr)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            if (inumAddr == 0)
            {
                return null;
            }
            IFileSystem fs = FileSystemCacheHelper.GetFileSystem(path);
            if (fs == null)
            {
                return null;
            }
            return FileSystemCacheHelper.GetFileHashInfo(inumAddr, fs);
        }

        private string DescriptorsString
        {
            get
            {
                return FileSystemCacheHelper.DescriptorsToString(this.HashDescriptorIds);
            }
        }

        public static IList<string> FieldsToUpdate
        {
            get
            {
                return fieldsToUpdate;
            }
        }

        public int Id { get; set; }
        public long Size { get; set; }
        public bool IsFile { get; set; }
        public bool IsDeleted { get; set; }
        public string FullName { get; set; }
        public ulong NativeAddress { get; set; }
        public ulong NativeParentAddress { get; set; }
        public string Md5 { get; set; }
        public string Sha1 { get; set; }
        public string Sha256 { get; set; }
        public List<int> HashDescriptorIds
        {
            get
            {
                return this.hashDescriptorIds;
            }
        }

        public bool NeedToStore { get; set; }

        public FileHashInfo InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
        {
            Id = reader.GetInt("Id");
            Size = reader.GetLong("Size");
            IsFile = !reader.GetBool("IsFolder");
            IsDeleted = reader.GetBool("IsDeleted");
            FullName = reader.GetString("FullName");
            // The column holds a signed long, and the cast back to ulong keeps the bit pattern, so
            // addresses above long.MaxValue read back unchanged.
            NativeAddress = (ulong)reader.GetLong("NativeAddr");
            NativeParentAddress = (ulong)reader.GetLong("NativeParentAddr");
            Md5 = reader.GetString("Md5");
            Sha1 = reader.GetString("Sha1");
            Sha256 = reader.GetString("Sha256");
            // AddRange appends to the existing list, so this expects an instance whose descriptor
            // list is still empty.
            HashDescriptorIds.AddRange(FileSystemCacheHelper.ReadHashDescriptors(reader));
            return this;
        }

        /// <summary>
        /// A deleted instance never compares equal; otherwise two entries are equal when both
        /// native address and size match, whatever their hashes or names.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as FileHashInfo;
            if (other == null)
            {
                return false;
            }
            if (IsDeleted)
            {
                return false;
            }
            if (NativeAddress != other.NativeAddress)
            {
                return false;
            }
            return Size == other.Size;
        }

        public IList<string> GetFieldsToStore(DbEngine dbEngine) => fieldsToUpdate;

        /// <summary>
        /// Every call builds a new list: all ten stored columns with Id appended at the end.
        /// </summary>
        public IList<string> GetFieldsToLoad(DbEngine dbEngine) => allFields.Concat(new[] { "Id" }).ToList();

        public IList<object> GetValuesToStore(DbEngine dbEngine) => new object[] { Md5, Sha1, Sha256, DescriptorsString };

        public string SliceCriterion => "Id = @Id";

        public string IdNameQualified => TableName + ".Id";

        public string TableName => "FileSystemEntry";
    }
}
