using System;
using System.Runtime.InteropServices;
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core.DataModel.Encryption;

namespace Fennetor.IO.Handles.Native
{
    /// <summary>
    /// Layout must match the native record field for field. Unicode CharSet makes each ByValTStr a
    /// fixed run of UTF-16 units, so the two 4096-character strings alone take 16384 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode), Serializable]
    public struct DriveFileSystemInfo
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string name;              /**< Partition's path */
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string label;             /**< Partition's label */
        /// <summary>
        /// Counts characters including the terminating null, so at most 255 usable characters pass
        /// through marshaling.
        /// </summary>
        public const int CacheIdMaxLength = 256;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = CacheIdMaxLength)]
        public string cacheId;           /**< Partition's cache ID */
        public FileSystemType type;      /**< File system type */
        public uint blockSize;           /**< File system block size (cluster size) */
        public uint sectorSize;          /**< Disk sector size */
        public long offset;              /**< Partition's offset from the beginning of the disk */
        public long size;                /**< Partition's size */
        public uint snapshotCount;       /**< Shadow copies count */
        public int snapshotIndex;        /**< Shadow copy index */
        public ulong lastINum;           /**< File system's last index number */
        /// <summary>
        /// Marshaled as one byte instead of the default four-byte Win32 BOOL so the native layout
        /// lines up.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool isEncrypted;         /**< Bitlocker marker */
        [MarshalAs(UnmanagedType.I1)] 
        public bool AnalyzeSnapshots;    /**< Analyze VSS and USN snapshots */
        [MarshalAs(UnmanagedType.I1)]
        public bool RestoreRecycleBin;   /**< Analyze recycle bin */


        public static DriveFileSystemInfo PtrToStructure(IntPtr ptr)
        {
            return  Marshal.PtrToStructure<DriveFileSystemInfo>(ptr);
        }

        /// <summary>
        /// Returns unmanaged memory the caller owns; it must be released with
        /// Marshal.DestroyStructure and FreeHGlobal. Passing false is right because the block is
        /// freshly allocated and holds no old data to free.
        /// </summary>
        public static IntPtr ToPtr(DriveFileSystemInfo info)
        {
            var ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DriveFileSystemInfo)));
            Marshal.StructureToPtr(info, ptr, false);
            return ptr;
        }
    }
}
