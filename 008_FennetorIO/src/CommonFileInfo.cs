/*
 * Presents a file on an ordinary mounted file system through the library's FileInfo abstraction by
 * wrapping a System.IO.FileInfo built from an NT-style prefixed path. Name, size and the standard
 * timestamps come from that wrapped object. Deletion, backup, metadata-change and MFT times are
 * kept in fields that start at Utils.EmptyAttrTime and change only through protected setters.
 * OpenRead is the single read path, and the hash methods reuse it to stream the whole file.
 * PhysicalFileLocation checks once whether the file can be read in place, falls back to a
 * temporary copy if not, and caches whichever path it settles on.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Fennetor.IO.Driver.Interface;
using Fennetor.IO.Model;

namespace Fennetor.IO
{
    public sealed class CommonFileInfo : FileInfo
    {
        /// <summary>
        /// The native and parent addresses default to zero when the caller has none. The base
        /// receives the path as given, while the wrapped System.IO.FileInfo gets the form returned
        /// by Utils.AddNTStylePrefixIfNeeded, so every delegated operation below uses the adjusted
        /// path.
        /// </summary>
        public CommonFileInfo(string fullpath, ulong iNumAddr=0, ulong parentInumAddr = 0) : base(fullpath)
        {
            NativeAddress = iNumAddr;
            NativeParentAddress = parentInumAddr;
            
            var adjustedPath = Utils.AddNTStylePrefixIfNeeded(fullpath);
            this.fi = new System.IO.FileInfo(adjustedPath);
        }

        /// <summary>
        /// System.IO.FileInfo caches existence, length and times on first access, so these values
        /// reflect the file as of that moment until the wrapped object is refreshed.
        /// </summary>
        public override Boolean Exists => this.fi.Exists;

        public override string FullName => this.FullPath;

        public override string Name => this.fi.Name;

        /// <summary>
        /// System.IO.FileInfo throws here when the file does not exist, so callers should check
        /// Exists first.
        /// </summary>
        public override long Length => this.fi.Length;

        /// <summary>
        /// The parent directory is built with zero for both native addresses.
        /// </summary>
        public override DirectoryInfo Directory => DirectoryInfoModel.Create(this.fi.DirectoryName, 0ul, 0ul);

        public override Handles.FileAllocationType AllocationType => Fennetor.IO.Handles.FileAllocationType.Allocated;

        public override FileStream OpenRead()
        {
            // FileShare.ReadWrite lets the file be read while other handles have it open for
            // reading or writing.
            return FileStreamModel.Create(this.fi.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }

        public override void Delete() => this.fi.Delete();

        public override DateTime CreationTimeUtc
        {
            get => this.fi.CreationTimeUtc;
            protected set => this.fi.CreationTimeUtc = value;
        }

        public override DateTime LastWriteTimeUtc
        {
            get => this.fi.LastWriteTimeUtc;
            protected set => this.fi.LastWriteTimeUtc = value;
        }

        public override DateTime LastAccessTimeUtc
        {
            get => this.fi.LastAccessTimeUtc;
            protected set => this.fi.LastAccessTimeUtc = value;
        }

        public override DateTime DeletionTimeUtc
        {
            get => this.deletionDate;
            protected set => this.deletionDate = value;
        }

        public override DateTime BackupTimeUtc
        {
            get => this.backupTime;
            protected set => this.backupTime = value;
        }

        public override DateTime LastFileMetadataStatusChangeUtc
        {
            get => this.lastFileMetadataStatusChange;
            protected set => this.lastFileMetadataStatusChange = value;
        }

        public override DateTime MftCreationTimeUtc
        {
            get => this.mftCreationTime;
            protected set => this.mftCreationTime = value;
        }

        public override DateTime MftLastWriteTimeUtc
        {
            get => this.mftLastWriteTime;
            protected set => this.mftLastWriteTime = value;
        }

        public override DateTime MftLastAccessTimeUtc
        {
            get => this.mftLastAccess;
            protected set => this.mftLastAccess = value;
        }

        public override DateTime MftLastFileMetadataStatusChangeUtc
        {
            get => this.mftFileUpdate;
            protected set => this.mftFileUpdate = value;
        }

        public override long NativeDataPhysicalOffset => 0;

        public override string PhysicalFileLocation
        {
            get
            {
                // Once a non-empty path is cached it is returned at once, so the access check and
                // any temporary copy run only until a lookup succeeds.
                if (!string.IsNullOrEmpty(physicalStoragePath))
                {
                    return physicalStoragePath;
                }

                string tempContentPath = default;
                try
                {
                    // When the file can be read in place, its own full name is cached and returned
                    // without copying.
                    if (ReadAccessGranted)
                    {
                        physicalStoragePath = FullName;
                        tempContentPath = physicalStoragePath;
                        return tempContentPath;
                    } 
                    else
                    {
                        Configuration.Logger.Trace("READ access validation failed for {0}", new object[] { FullName });
                    }
                         
                }
                catch (Exception ex)
                {
                    // A failed or throwing check is only traced and then falls through to the
                    // temporary copy below.
                    Configuration.Logger.Trace("READ access validation failed for {0}. Error: {1}", new object[] { FullName, ex });
                }

                // This is reached whenever the file cannot be read in place, and the path of the
                // temporary copy is cached. If that call returns an empty string, the next access
                // repeats the check and the copy.
                physicalStoragePath = Model.FileInfoModel.CopyContentIntoTheTemporaryFile(this);
                return physicalStoragePath;
            }
        }

        /// <summary>
        /// Opens the wrapped file and reads a single byte, and any exception yields false. An empty
        /// file still counts as readable, because ReadByte returns -1 at end of stream instead of
        /// throwing.
        /// </summary>
        private bool ReadAccessGranted
        {
            get
            {
                try
                {
                    using (var fs = fi.OpenRead())
                    {
                        fs.ReadByte();
                        return true;
                    }
                }
                catch (Exception)
                {
                    return false;
                }

            }
        }

        /// <summary>
        /// Hashes the whole file as streamed by OpenRead and returns null if no stream is produced.
        /// GetSha1 and GetSha256 follow the same steps with their own algorithm.
        /// </summary>
        public override byte[] GetMd5()
        {
            byte[] md5 = null;
            using (var stream = this.OpenRead())
            {
                if (stream != null)
                {
                    using (var md5Obj = MD5.Create())
                    {
                        md5 = md5Obj.ComputeHash(stream);
                    }
                }
            }

            return md5;
        }

        public override byte[] GetSha1()
        {
            byte[] sha1 = null;
            using (var stream = this.OpenRead())
            {
                if (stream != null)
                {
                    using (var sha1Obj = SHA1.Create())
                    {
                        sha1 = sha1Obj.ComputeHash(stream);
                    }
                }
            }

            return sha1;
        }

        public override byte[] GetSha256()
        {
            byte[] sha256 = null;
            using (var stream = this.OpenRead())
            {
                if (stream != null)
                {
                    using (var sha256Obj = SHA256.Create())
                    {
                        sha256 = sha256Obj.ComputeHash(stream);
                    }
                }
            }

            return sha256;
        }

        #region Privates

        /// <summary>
        /// Holds the prefixed path, and every member that does not use a local field reads through
        /// it.
        /// </summary>
        private readonly System.IO.FileInfo fi;

        /// <summary>
        /// Date and time file has been deleted.
        /// </summary>
        private DateTime deletionDate = Utils.EmptyAttrTime;

        /// <summary>
        /// Date and time file has been backed.
        /// </summary>
        private DateTime backupTime = Utils.EmptyAttrTime;

        /// <summary>
        /// Date and time file metadata status change date and time.
        /// </summary>
        private DateTime lastFileMetadataStatusChange = Utils.EmptyAttrTime;

        /// <summary>
        /// Date and time the MFT record of the file was created.
        /// </summary>
        private DateTime mftCreationTime = Utils.EmptyAttrTime;

        /// <summary>
        /// Date and time the MFT record of the file was modified.
        /// </summary>
        private DateTime mftLastWriteTime = Utils.EmptyAttrTime;

        /// <summary>
        /// Date and time the file was last accessed.
        /// </summary>
        private DateTime mftLastAccess = Utils.EmptyAttrTime;

        /// <summary>
        /// Date and time transaction done with the file on MFT entry.
        /// </summary>
        private DateTime mftFileUpdate = Utils.EmptyAttrTime;

        /// <summary>
        /// File location on the physical storage including path to that file.
        /// </summary>
        private string physicalStoragePath = string.Empty;

        #endregion

        /// <summary>
        /// Nothing is released here: the wrapped System.IO.FileInfo is not disposable, and the hash
        /// methods dispose their own streams.
        /// </summary>
        public override void Dispose()
        {
        }
    }
}
