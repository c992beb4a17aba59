/*
 * Holds one backup record that is read from and written to XML: its id, main path, password and
 * password-database path, extra part paths, type, contained files, hashes and metadata. The
 * metadata dictionary has no direct XML form, so both it and the MetadataPairs array read and
 * write the one shared MetadataList. AddPathPrefix and RemovePathPrefix pass every stored path
 * through PathHelper2 against a root directory. File entries are also rewritten, but only for
 * iTunes backup types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;
using Fennetor.IO;

namespace ElsaTia
{
    [Serializable]
    public class Backup : FileRecordBase
    {
        /// <summary>
        /// A new instance gets a fresh Guid, and any Id attribute found in the XML replaces it
        /// during reading.
        /// </summary>
        Guid id = Guid.NewGuid();
        [XmlAttribute]
        public Guid Id { get => id; set => id = value; }

        string path;
        [XmlText]
        public string Path { get => path; set => path = value; }


        string password;
        [XmlAttribute]
        public string Password { get => password; set => password = value; }

        string passwordDatabasePath;
        [XmlAttribute]
        public string PasswordDatabasePath { get => passwordDatabasePath; set => passwordDatabasePath = value; }

        List<string> extraPartsPaths;

        /// <summary>
        /// Each list entry is written as its own PartPath element.
        /// </summary>
        [XmlArray, XmlArrayItem("PartPath")]
        public List<string> ExtraPartsPaths { get => extraPartsPaths; set => extraPartsPaths = value; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool HasExtraParts()
        {
            // Returns false both when the list is null and when it is empty.
            return                 ExtraPartsPaths != null &&
                                   ExtraPartsPaths.Any();
        }

        BackupType type;
        [XmlAttribute]
        public BackupType Type { get => type; set => type = value; }

        List<WelrafenFile> files = new List<WelrafenFile>();
        /// <summary>
        /// Elements named either WelrafenFile or CloudFile are read into this list.
        /// </summary>
        [XmlArray, XmlArrayItem(typeof(WelrafenFile)), XmlArrayItem("CloudFile")]
        public List<WelrafenFile> Files { get => files; set => files = value; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool HasFiles()
        {
            // Returns false both for a null list and for an empty one.
            return Files != null &&
                   Files.Any();
        }

        string sha1;
        [XmlAttribute]
        public string Sha1 { get => sha1; set => sha1 = value; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool HasSha1()
        {
            return !string.IsNullOrEmpty(Sha1);
        }



        string sha256;
        [XmlAttribute]
        public string Sha256 { get => sha256; set => sha256 = value; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool HasSha256()
        {
            return !string.IsNullOrEmpty(Sha256);
        }


        string md5;
        [XmlAttribute]
        public string Md5 { get => md5; set => md5 = value; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool HasMd5()
        {
            return !string.IsNullOrEmpty(Md5);
        }

        /// <summary>
        /// Not serialized directly; XML goes through MetadataPairs, since XmlSerializer cannot
        /// handle a dictionary.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, string> Metadata
        {
            // The getter builds a new dictionary on every call, so edits to the returned
            // dictionary are not kept. ToDictionary throws if MetadataList holds a duplicate key.
            // The setter copies the pairs into a new list, and assigning null clears the list.
            get => MetadataList == null ? null : MetadataList.ToDictionary(x => x.Key, x => x.Value);
            set => MetadataList = value?.ToList();
        }

        /// <summary>
        /// This is the only store for metadata; Metadata and MetadataPairs are both views over it.
        /// </summary>
        [XmlIgnore]
        public List<KeyValuePair<string, string>> MetadataList { get; set; }

        [XmlArray("Metadata"), XmlArrayItem("Pair")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public MetadataPair[] MetadataPairs
        {
            // Each get builds a fresh array. A null list yields null, so XmlSerializer writes no
            // Metadata element.
            get => MetadataList?.Select(x => new MetadataPair { Key = x.Key, Value = x.Value }).ToArray();
            set => MetadataList = value?.Select(x => new KeyValuePair<string, string>(x.Key, x.Value)).ToList();
        }

        /// <summary>
        /// KeyValuePair has read-only properties, which XmlSerializer cannot fill. This mutable
        /// class with settable Key and Value is used in the XML instead.
        /// </summary>
        public class MetadataPair
        {
            public string Key { get; set; }
            public string Value { get; set; }
        }

        /// <summary>
        /// Only the DD, E01 and Mem types count as physical; every other type gives false.
        /// </summary>
        public bool IsPhysical =>
            Type == BackupType.DD ||
            Type == BackupType.E01 ||
            Type == BackupType.Mem;

        public void AddPathPrefix(string rootDirectory)
        {
            // Files are rewritten only for ITunes and ITunesUnpacked backups, through
            // AppendToFilePath. Other types keep their file paths unchanged.
            if (ShouldConvertFilesPaths)
            {
                Files?.ForEach(x => x.AppendToFilePath(rootDirectory));
            }

            // A null ExtraPartsPaths stays null. Otherwise the list is replaced by a new one.
            ExtraPartsPaths = ExtraPartsPaths?.Select(path => PathHelper2.GetRelativePath(path, rootDirectory)).ToList();
            Path = PathHelper2.GetRelativePath(Path, rootDirectory);
            PasswordDatabasePath = PathHelper2.GetRelativePath(PasswordDatabasePath, rootDirectory);
        }

        public void RemovePathPrefix(string rootDirectory)
        {
            // This mirrors AddPathPrefix: file entries go through PrependToFilePath, and the other
            // paths go through GetAbsolutePath with the same root.
            if (ShouldConvertFilesPaths)
            {
                Files?.ForEach(x => x.PrependToFilePath(rootDirectory));
            }

            ExtraPartsPaths = ExtraPartsPaths?.Select(path => PathHelper2.GetAbsolutePath(path, rootDirectory)).ToList();
            Path = PathHelper2.GetAbsolutePath(Path, rootDirectory);
            PasswordDatabasePath = PathHelper2.GetAbsolutePath(PasswordDatabasePath, rootDirectory);
        }

        private bool ShouldConvertFilesPaths => Type == BackupType.ITunes || Type == BackupType.ITunesUnpacked;
    }
}
