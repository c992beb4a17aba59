/*
 * Describes a file carved from a larger image as a byte range, given by an offset and a length,
 * and read through a byte-provider factory. OpenRead wraps that range in a FileStreamProxy. Each
 * hash method opens a fresh stream through Produce and disposes it after hashing, so hashes are
 * recomputed on every call. Metadata that a carved range lacks comes back as fixed values: no path
 * or directory, minimum timestamps, Deleted allocation, and Exists true.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using Fennetor.IO.Handles;
using Fennetor.IO.Model;
#nullable enable

namespace Fennetor.IO
{
    public sealed class CarvedFileInfo : FileInfo
    {
        readonly long _contentLength;
        readonly long _offsetInImage;
        string _name;

        /// <summary>
        /// The base path is empty, and the name and byte range are kept here instead, which is why
        /// FullName returns an empty string.
        /// </summary>
        public CarvedFileInfo(Func<IByteProvider> byteProviderGenerator, string fileName, long localOffset, long length) 
            : base(string.Empty)
        {
            _name = fileName;
            ByteProviderGenerator = byteProviderGenerator;
            _contentLength = length;
            _offsetInImage = localOffset;
        }

        public override FileStream OpenRead()
        {
            // Each call builds a new proxy over the same range, and after Dispose the generator
            // passed here is null.
            return new FileStreamProxy(ByteProviderGenerator, Name, _offsetInImage, _contentLength);
        }
        public override byte[] GetMd5() => Produce(stream => { using var hash = MD5.Create(); return stream is null ? null : hash.ComputeHash(stream); });
        public override byte[] GetSha1() => Produce(stream => { using var hash = SHA1.Create(); return stream is null ? null : hash.ComputeHash(stream); });
        public override byte[] GetSha256() => Produce(stream => { using var hash = SHA256.Create(); return stream is null ? null : hash.ComputeHash(stream); });

        Func<IByteProvider> ByteProviderGenerator { get; set; }

        public override void Dispose()
        {
            ByteProviderGenerator = null;
        }

        public override long Length => _contentLength;

        public override string Name => _name;

        public override bool Exists        => true;
        public override string FullName    => string.Empty;

        /// <summary>
        /// The stream is disposed as soon as the producer returns, so a producer must finish with
        /// it and not keep it.
        /// </summary>
        T Produce<T>(Func<Stream, T> producer)
        {
            using var stream = OpenRead();
            return producer(stream);
        }
        /// <summary>
        /// Only offset, name (compared ordinally) and length count, and the provider generator is
        /// ignored. For example, entries at offset 512 both named "a" but with lengths 100 and 200
        /// are unequal.
        /// </summary>
        internal static bool Equal(CarvedFileInfo a, CarvedFileInfo b)
        {
            // Reference equality is checked first, so two nulls compare equal, while a single null
            // fails the check below.
            if ((object) a == (object) b)
                return true;

            // If these return false, then we have an equal object
            return !( // flip the logic for easier readability
                a is null || 
                b is null ||
                a._offsetInImage != b._offsetInImage ||
                !string.Equals(a.Name, b.Name)    ||
                a._contentLength != b._contentLength
            );
        }

        public override void Delete()
        {
        }

        /// <summary>
        /// This is evaluated on every read, so each access passes this file to the temporary-file
        /// copy again.
        /// </summary>
        public override string PhysicalFileLocation => FileInfoModel.CopyContentIntoTheTemporaryFile(this);

        public override DirectoryInfo Directory           => null;
        /// <summary>
        /// The setter discards its value, so this and the timestamps below always read as
        /// DateTime.MinValue.
        /// </summary>
        public override DateTime CreationTimeUtc           { get => DateTime.MinValue; protected set { } }
        public override DateTime LastWriteTimeUtc         { get => DateTime.MinValue; protected set { } }
        public override DateTime LastAccessTimeUtc        { get => DateTime.MinValue; protected set { } }
        public override DateTime LastFileMetadataStatusChangeUtc { get => DateTime.MinValue; protected set { } }
        public override DateTime MftCreationTimeUtc        { get => DateTime.MinValue; protected set { } }
        public override DateTime MftLastWriteTimeUtc      { get => DateTime.MinValue; protected set { } }
        public override DateTime MftLastAccessTimeUtc     { get => DateTime.MinValue; protected set { } }
        public override DateTime MftLastFileMetadataStatusChangeUtc { get => DateTime.MinValue; protected set { } }
        public override DateTime DeletionTimeUtc           { get => DateTime.MinValue; protected set { } }
        public override DateTime BackupTimeUtc             { get => DateTime.MinValue; protected set { } }
        public override FileAllocationType AllocationType { get => FileAllocationType.Deleted; }
    }
}
