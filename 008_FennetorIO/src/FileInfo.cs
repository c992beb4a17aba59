namespace Fennetor.IO
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Fennetor.IO.Handles;

    /// <summary>
    ///     Provides complex file operations.
    /// </summary>
    public abstract class FileInfo : FileSystemInfo, IFileInfo, IFileSystemUtcDateTimeInfo, IDisposable
    {
        private readonly long physicalDataLocation;
        private int numberOfAlternateDataStreams;
        private FileType fileType = Fennetor.IO.Handles.FileType.File;

        /// <summary>
        ///     Initializes a new instance of the <see cref="FileInfo"/> class.
        /// </summary>
        protected FileInfo()
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="FileInfo"/> class with the given full path.
        /// </summary>
        /// <param name="fullpath">
        ///     Full path of the file.
        /// </param>
        protected FileInfo(string fullpath)
        {
            // FullPath is stored exactly as given, so a null or relative path is not checked or
            // normalised here.
            this.FullPath = fullpath;
        }

        #region IFileInfo

        #region Properties

        /// <summary>
        ///     Gets the size, in bytes, of the current file.
        /// </summary>
        public abstract long Length { get; }

        /// <summary>
        ///     Gets the physical location of the file.
        /// </summary>
        public abstract string PhysicalFileLocation { get; }

        /// <summary>
        ///     Gets the parent directory of the file.
        /// </summary>
        public abstract DirectoryInfo Directory { get; }

        #endregion

        #region Methods

        /// <summary>
        ///     Creates a read-only <see cref="FileStream"/>.
        /// </summary>
        /// <returns>
        ///     <see cref="FileStream"/> object.
        /// </returns>
        public abstract FileStream OpenRead();

        /// <summary>
        ///     Gets the MD5 on a given file.
        /// </summary>
        /// <returns>
        ///     MD5 - 128-bit length.
        /// </returns>
        public abstract byte[] GetMd5();

        /// <summary>
        ///     Gets the SHA1 on a given file.
        /// </summary>
        /// <returns>
        ///     SHA1 - 160-bit length.
        /// </returns>
        public abstract byte[] GetSha1();

        /// <summary>
        ///     Gets the SHA256 on a given file.
        /// </summary>
        /// <returns>
        ///     SHA256 - 256-bit length.
        /// </returns>
        public abstract byte[] GetSha256();

        /// <summary>
        ///     For IDisposable
        /// </summary>
        public abstract void Dispose();

        #endregion

        #endregion

        #region IFileSystemExtendedInfo

        #region Methods

        /// <summary>
        ///     Creates a <see cref="StreamReader"/> to read consecutive lines from the current file.
        /// </summary>
        /// <returns>
        ///     <see cref="StreamReader"/> object.
        /// </returns>
        public StreamReader CreateReader()
        {
            // OpenRead may return null, and in that case no reader is built and the caller gets
            // null back, so callers must check the result before reading.
            var stream = this.OpenRead();
            if (stream != null)
            {
                // The StreamReader takes ownership of the stream: disposing the reader also closes
                // the file. It decodes as UTF-8 unless a byte order mark says otherwise.
                return new StreamReader(stream);
            }

            return null;
        }

        /// <summary>
        ///     Creates a read-only <see cref="Stream"/>
        /// </summary>
        /// <returns>
        ///     <see cref="Stream"/> object.
        /// </returns>
        public Stream CreateByteStream()
        {
            // This returns the OpenRead result directly, so the caller owns the stream and must
            // dispose it. Unlike CreateReader, it adds no null check of its own.
            return this.OpenRead();
        }

        /// <summary>
        ///     Gets the number of the first byte of the file.
        /// </summary>
        public virtual long NativeDataPhysicalOffset
        {
            get
            {
                // The field is readonly and is only read here. Derived types that know where the
                // data starts on disk override this property.
                return this.physicalDataLocation;
            }
        }

        /// <summary>
        ///     Gets count of the alternate data streams.
        /// </summary>
        public virtual int NumberOfAlternateDataStreams
        {
            get
            {
                return this.numberOfAlternateDataStreams;
            }

            // Only derived types set this, typically once they have enumerated the file's streams.
            // Outside callers only read it.
            protected set
            {
                this.numberOfAlternateDataStreams = value;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Enum for the file type.
        /// </summary>
        public Fennetor.IO.Handles.FileType FileType
        {
            // This defaults to FileType.File until a caller or a derived type sets another value.
            get
            {
                return this.fileType;
            }

            set
            {
                this.fileType = value;
            }
        }

        #endregion

        #endregion

        #region IProcessHandle

        #region Properties

        /// <summary>
        ///     Gets the process id (pid) of a file (process), if it exists.
        /// </summary>
        public long Pid { get; set; }

        /// <summary>
        ///     Gets the parent process id (ppid) of a file (process), if it exists.
        /// </summary>
        public long? Ppid { get; set; }

        /// <summary>
        ///     Gets the threads count of a file (process), if it exists.
        /// </summary>
        public long? Threads { get; set; }

        /// <summary>
        ///     Gets the handles (descriptors) count of a file (process), if it exists.
        /// </summary>
        public long? Handles { get; set; }

        /// <summary>
        ///     Is the filename (process name) looking like malware?
        /// </summary>
        public bool IsProcessNameSuspicious { get; set; }

        /// <summary>
        ///     Gets the malware name of a file (process), if it exists.
        /// </summary>
        public string MalwareName { get; set; }

        /// <summary>
        ///     Gets the VirusTotal permanent link of a file (process), if it exists.
        /// </summary>
        public string VirusTotalPermanentLink { get; set; }
        #endregion

        #endregion

        #region IEntityWithFileAttributes

        #region Methods

        /// <summary>
        ///     Gets the number of attributes we have.
        /// </summary>
        /// <returns>
        ///     Number of attributes.
        /// </returns>
        public virtual int AttributesCount
        {
            get
            {
                // This must stay consistent with GetAttributes. A type that overrides one of them
                // should override the other, so that the count equals the list length.
                return 0;
            }
        }

        /// <summary>
        ///     Gets the list of entity attributes.
        /// </summary>
        /// <returns>
        ///     List of entity attributes (<see cref="IReadOnlyList{IFileAttribute}"/>).
        /// </returns>
        public virtual IReadOnlyList<IFileAttribute> GetAttributes()
        {
            // A new empty list is returned on each call, so callers get an empty result rather
            // than null, and changes to one result never affect another.
            return new List<IFileAttribute>();
        }

        /// <summary>
        ///     Opens the data of a file attribute.
        /// </summary>
        /// <param name="attr">
        ///     File attribute (e.g. Data).
        /// </param>
        /// <returns>
        ///     <see cref="FileStream"/> object.
        /// </returns>
        public virtual FileStream OpenAttributeDataHandle(IFileAttribute attr)
        {
            // The base type exposes no attribute data, so callers must handle a null stream for
            // any attribute.
            return null;
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Get the calculated file MD5.
        /// </summary>
        public virtual string Md5
        {
            get
            {
                // These text hashes return an empty string unless overridden. They are separate
                // from GetMd5, GetSha1 and GetSha256, which return raw bytes, so an empty string
                // here does not mean the byte hashes are missing.
                return string.Empty;
            }
        }

        /// <summary>
        ///     Get the calculated file SHA1.
        /// </summary>
        public virtual string Sha1
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        ///     Get the calculated file SHA256.
        /// </summary>
        public virtual string Sha256
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion
        #endregion
    }
}
