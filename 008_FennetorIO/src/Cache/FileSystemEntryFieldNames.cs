/*
 * String constants that name the fields of a file system entry cache row, so readers and writers
 * of a row use the same keys. The set covers identity and location, allocation and type markers,
 * standard and MFT timestamps, hashes and hash-set links, and process fields such as Pid, Ppid,
 * Handles and Threads. The constant name and its string value usually match, but not always, so
 * code must look rows up by the value.
 */
using System;
using System.Collections.Generic;

namespace Fennetor.IO.Cache
{
    /// <summary>
    /// List of the field names found in any file system entry cache row
    /// </summary>
    public static class FileSystemEntryFieldNames
    {
        /// <summary>
        /// Row identifier key.
        /// </summary>
        public const string Id = "Id";

        public const string Size = "Size";

        public const string Name = "Name";

        public const string FullName = "FullName";

        /// <summary>
        /// The constant is named Offset but its value is "DataOffset". A row written under
        /// "DataOffset" is found only through this constant, never through the literal "Offset".
        /// </summary>
        public const string Offset = "DataOffset";


        /// <summary>
        /// Key for the entry's native address. Its parent's address is stored under
        /// NativeParentAddr.
        /// </summary>
        public const string NativeAddr = "NativeAddr";

        public const string NativeParentAddr = "NativeParentAddr";


        /// <summary>
        /// Key for the allocation state. Type, IsFolder, IsDeleted, IsReparsePoint and IsDuplicate
        /// below are separate keys, so each marker has its own field.
        /// </summary>
        public const string AllocationType = "AllocationType";

        public const string Type = "Type";

        public const string IsFolder = "IsFolder";

        public const string IsDeleted = "IsDeleted";

        public const string IsReparsePoint = "IsReparsePoint";

        public const string IsDuplicate = "IsDuplicate";

        /// <summary>
        /// Key for the backup timestamp, the first of the standard timestamp keys.
        /// </summary>
        public const string BackupTime = "BackupTime";

        public const string DeletionTime = "DeletionTime";

        public const string CreationTime = "CreationTime";

        public const string LastWriteTime = "LastWriteTime";

        public const string LastAccessTime = "LastAccessTime";

        public const string LastMetaStatusChange = "LastMetaStatusChange";

        /// <summary>
        /// MFT-prefixed keys form a second timestamp set, kept apart from CreationTime,
        /// LastWriteTime, LastAccessTime and LastMetaStatusChange above.
        /// </summary>
        public const string MftCreationTime = "MftCreationTime";

        public const string MftLastWriteTime = "MftLastWriteTime";

        public const string MftLastAccessTime = "MftLastAccessTime";

        public const string MftLastMetaStatusChange = "MftLastMetaStatusChange";

        /// <summary>
        /// Each hash has its own key. The hash-set and descriptor links are stored separately under
        /// HashSetId and HashDescriptorIds.
        /// </summary>
        public const string Md5 = "Md5";

        public const string Sha1 = "Sha1";

        public const string Sha256 = "Sha256";

        public const string HashSetId = "HashSetId";

        public const string HashDescriptorIds = "HashDescriptorIds";

        public const string NumberOfAlternateDataStreams = "NumberOfAlternateDataStreams";


        ///<summary>
        /// Pid
        ///</summary>
        public const string Pid = "Pid";

        /// <summary>
        /// Ppid, Handles and Threads belong with Pid to process entries, in the same row layout as
        /// file entries.
        /// </summary>
        public const string Ppid = "Ppid";

        public const string Handles = "Handles";

        public const string Threads = "Threads";

        /// <summary>
        /// Key for a malware name. IsProcessNameSuspicious and VirusTotalPermanentLink follow it.
        /// </summary>
        public const string MalwareName = "MalwareName";


        public const string IsProcessNameSuspicious = "IsProcessNameSuspicious";

        public const string VirusTotalPermanentLink = "VirusTotalPermanentLink";


    }
}
