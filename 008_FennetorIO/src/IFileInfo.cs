using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Fennetor.IO.Handles;

namespace Fennetor.IO
{
    /// <summary>
    ///     Provides methods for creating, copying, deleting, moving, and opening of files, and aids in the creation
    ///     of FileStream objects.
    /// </summary>
    public interface IFileInfo : IFileSystemUtcDateTimeInfo, IDisposable
    {
        /// <summary>
        ///     Gets the FileAllocation type.
        /// </summary>
        FileAllocationType AllocationType { get; }
        /// <summary>
        /// Gets the number of file attributes.
        /// </summary>
        int AttributesCount { get; }

        /// <summary>
        /// Parent folder of the file, returned as System.IO.DirectoryInfo because System.IO is
        /// imported.
        /// </summary>
        DirectoryInfo Directory { get; }

        /// <summary>
        /// One entry per file attribute; the count is expected to match AttributesCount.
        /// </summary>
        IReadOnlyList<IFileAttribute> GetAttributes();

        /// <summary>
        /// Opens the data of a single attribute, such as an alternate data stream, instead of the
        /// main file content.
        /// </summary>
        FileStream OpenAttributeDataHandle(IFileAttribute attr);

        /// <summary>
        ///     Gets the real location of the file on a target operating system, if possible, if it can't be determined returns
        ///     an actual path on the target operating system
        /// </summary>
        string PhysicalFileLocation { get; }

        /// <summary>
        ///     Gets a value indicating whether a file or directory exists.
        /// </summary>
        bool Exists { get; }

        /// <summary>
        /// Native file system address (inode or record number) of this entry; cache rows store it
        /// as NativeAddr.
        /// </summary>
        ulong NativeAddress { get; }
        /// <summary>
        /// Native address of the parent entry, stored as NativeParentAddr in cache rows.
        /// </summary>
        ulong NativeParentAddress { get; }
        /// <summary>
        ///     Get data offset
        /// </summary>
        Int64 NativeDataPhysicalOffset { get; }
        /// <summary>
        /// Gets the number of alternate data streams associated with the file.
        /// </summary>
        Int32 NumberOfAlternateDataStreams { get; }

        /// <summary>
        ///     Returns file length. Identical to System.IO.FileInfo.Length
        /// </summary>
        long Length { get; }

        /// <summary>
        /// Bare file name, without the directory part.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Full path of the entry, including its name.
        /// </summary>
        string FullName { get; }

        /// <summary>
        ///     Opens the file and returns the file stream. Identical to System.IO.FileInfo.Open.
        /// </summary>
        FileStream OpenRead();

        /// <summary>
        ///     Returns md5 hash of a file.
        /// </summary>
        byte[] GetMd5();


        /// <summary>
        ///     Returns SHA-1 hash of a file.
        /// </summary>
        byte[] GetSha1();

        /// <summary>
        ///     Returns SHA-256 hash of a file.
        /// </summary>
        byte[] GetSha256();

        /// <summary>
        /// Delete
        /// </summary>
        void Delete();
    }
}
