using System;
using System.Collections.Generic;

namespace Fennetor.IO.Handles
{
    /// <summary>
    ///     File handle implementation for contiguous file systems.
    /// </summary>
    public interface IManagedFileHandle : IDisposable
    {
        ///<summary>
        ///     Timestamp of the last recorded file content modification in milliseconds since Unix epoch.
        ///</summary>
        long LastFileContentModification { get; set; }

        ///<summary>
        ///     Timestamp of the last recorded file content access in milliseconds since Unix epoch.
        ///</summary>
        long LastFileContentAccessed { get; set; }

        ///<summary>
        ///     Timestamp of the last recorded file status change in milliseconds since Unix epoch.
        ///</summary>
        long LastFileMetadataStatusChange { get; set; }

        ///<summary>
        ///     Timestamp of the  file creation in milliseconds since Unix epoch.
        ///</summary>
        long FileCreatedDate { get; set; }

        ///<summary>
        ///     Timestamp of the file deletion in milliseconds since Unix epoch.
        ///</summary>
        long FileDeletedDate { get; set; }

        ///<summary>
        ///     Timestamp of the file backup in milliseconds since Unix epoch.
        ///</summary>
        long FileBackupDate { get; set; }

        /// <summary>
        /// Timestamps of the file from the Master File Table in milliseconds since Unix epoch.
        /// </summary>
        long MftFileCreateDate { get; set; }
        /// <summary>
        /// Same MFT timestamp set, in milliseconds since the Unix epoch.
        /// </summary>
        long MftFileContentModification { get; set; }
        long MftFileContentAccessed { get; set; }
        long MftFileMetadataStatusChange { get; set; }

        /// <summary>
        /// Addr and ParAddr are the native addresses of the file and of its parent.
        /// </summary>
        ulong Addr { get; set; }

        ulong ParAddr { get; set; }

        int AttributesCount { get; set; }

        FileType Type { get; set; }

        /// <summary>
        /// Allocation state bits, not attribute flags.
        /// </summary>
        FileAllocationType Flags { get; set; }

		/// <summary>
		/// Reads up to 'length' bytes starting at from the current file position from the underlying
		/// filesystem.
		/// </summary>
		/// <param name="buffer">A buffer to read bytes into.</param>
		/// <param name="offset">The starting address to read bytes from.</param>
		/// <param name="length">The maximum number of bytes to read, starting at zero index in the array.</param>
		/// <returns>The actual number of bytes read. May be zero in case of an error or if there
		/// were no available bytes to read.</returns>
        int Read(byte[] buffer, Int64 offset, int length);

        /// <summary>
        /// Sets the current position to the given value. If the device provides tracks, a safe
        /// read can be performed. Otherwise a regular read will be done. After a successful
        /// conversion to a logical device, the track information is no longer available.
        /// </summary>
        /// <param name="offset">Position to seek to.</param>
        /// <returns>The new position. -1 if the position is invalid.</returns>
        Int64 Seek(Int64 offset);

		/// <summary>
		/// Gets the size in bytes of the device's backing store.
		/// </summary>
		Int64 NativeSize();

		/// <summary>
		/// Gets the current position.
		/// </summary>
		Int64 NativeOffset();

        /// <summary>
        ///     Get data offset.
        /// </summary>
        Int64 DataPhysicalOffset();

		/// <summary>
		/// Gets the MD5 hash of the data before the device was converted to a logical device.
		/// </summary>
		/// <param name="buffer"></param>
		/// <returns></returns>
        int CalculateMd5(ref byte[] buffer);

		/// <summary>
		/// Gets the SHA-1 has of the data before the device was converted to a logical device.
		/// </summary>
		/// <param name="buffer"></param>
		/// <returns></returns>
        int CalculateSha1(ref byte[] buffer);

        /// <summary>
        /// Gets the SHA-256 has of the data before the device was converted to a logical device.
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        int CalculateSha256(ref byte[] buffer);

        /// <summary>
        /// The returned list is expected to match AttributesCount.
        /// </summary>
        IReadOnlyList<IFileAttribute> GetAttributes();
    }
}
