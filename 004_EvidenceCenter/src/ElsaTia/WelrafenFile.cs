/*
 * Describes one file in a backup as an XML-serializable record. The path is written as element
 * text, while the record's own id, the owning backup's id and optional SHA-1, SHA-256 and MD5 hash
 * strings are written as attributes. The Has* checks treat Guid.Empty or an empty string as
 * absent, and the two path methods rewrite FilePath in place through PathHelper2.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ElsaTia
{
    /// <summary>
    /// Represents a file belonging to a backup
    /// </summary>
    [Serializable]
    public class WelrafenFile : FileRecordBase, Fennetor.Core.IHashEntry
    {
        /// <summary>
        /// Constructs an empty object
        /// </summary>
        public WelrafenFile()
        {
            //required by XmlSerializer
        }
    
        /// <summary>
        /// Constructs the actual object
        /// </summary>
        public WelrafenFile(string name, Guid backupGuid)
        {
            FilePath = name;
            // Each call makes a fresh Id, so two records for the same path and backup still
            // differ. The parameterless constructor leaves Id as Guid.Empty until XmlSerializer
            // fills it.
            Id = Guid.NewGuid();
            BackupId = backupGuid;
        }

        /// <summary>
        /// Constructs the actual object, leaving its backup empty
        /// </summary>
        public WelrafenFile(string name) : this(name, Guid.Empty) { }

        private string _path;
        [XmlText]
        public string FilePath
        {
            get { return _path; }
            set { _path = value; }
        }

        private Guid _id;
        [XmlAttribute]
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        private Guid _backupId;
        [XmlAttribute]
        public Guid BackupId
        {
            get { return _backupId; }
            set { _backupId = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool HasBackup()
        {
            // The one-argument constructor passes Guid.Empty, so a record built that way reports
            // no backup until BackupId is assigned.
            return BackupId != Guid.Empty;
        }

        private string _sha1;
        [XmlAttribute]
        public string Sha1
        {
            get { return _sha1; }
            set { _sha1 = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool HasSha1()
        {
            // Null and an empty string both count as missing, so a hash attribute read back as an
            // empty value is treated like no hash at all.
            return !string.IsNullOrEmpty(Sha1);
        }

        private string _sha256;
        [XmlAttribute]
        public string Sha256
        {
            get { return _sha256; }
            set { _sha256 = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool HasSha256()
        {
            return !string.IsNullOrEmpty(Sha256);
        }

        private string _md5;
        [XmlAttribute]
        public string Md5
        {
            get { return _md5; }
            set { _md5 = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool HasMd5()
        {
            return !string.IsNullOrEmpty(Md5);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public bool IsBackedUp()
        {
            // Gives the same answer as HasBackup and looks only at BackupId, not at any stored
            // hash.
            return HasBackup();
        }

        /// <summary>
        /// NonSerialized keeps this field out of binary serialization, and because it is internal,
        /// XmlSerializer does not write it either.
        /// </summary>
        [NonSerialized]
        internal string internalTag;

        public void AppendToFilePath(string somewhere)
        {
            // Overwrites FilePath with what PathHelper2.GetRelativePath returns for the current
            // path and the argument. Each call starts from the already rewritten path, so repeated
            // calls compound.
            FilePath = PathHelper2.GetRelativePath(FilePath, somewhere);
        }

        public void PrependToFilePath(string somewhere)
        {
            // Overwrites FilePath with the result of PathHelper2.GetAbsolutePath for the current
            // path and the argument.
            FilePath = PathHelper2.GetAbsolutePath(FilePath, somewhere);
        }
    }
}
