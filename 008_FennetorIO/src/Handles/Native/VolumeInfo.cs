using System;

namespace Fennetor.IO.Handles.Native
{
    /// <summary>
    /// Volume system description filled by the native engine. Partition slots that are not used are
    /// told apart through VolumePartitionInfo.IsDefault.
    /// </summary>
    [Serializable]
    public struct VolumeInfo : IDisposable
    {
        private const int VOLUME_COUNT_LIMIT = 256;

        /// <summary>
        /// A fixed array of exactly 256 entries when marshaled; a shorter managed array will not
        /// match this size.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = VOLUME_COUNT_LIMIT)]
        public VolumePartitionInfo[] volumePartitions;   /**<Volume partition information. VOLUME_COUNT_LIMIT = 256 is this maximum number*/
        public VolumeSystemType vstype;              /**< Volume type */
        public UInt64 offset;                        /**< Offset to prepared data */
        public UInt32 block_size;                    /**< Block size of described data. Can be used as a Cluster Size or Sector parameter */
        public int endian;                           /**< Byte ordering of prepared data. (1 - big endian, 0 - little endian) */

        /// <summary>
        /// Treats the value as unset only when offset and block size are both zero; a zero offset
        /// with a real block size still counts as set.
        /// </summary>
        public bool IsDefault()
        {
            if (offset == 0)
                if (block_size == 0)
                    return true;
            return false;
        }

        /// <summary>
        /// Empty because the struct owns no resources; it exists only to satisfy IDisposable.
        /// </summary>
        public void Dispose()
        {

        }
    }


    [Serializable]
    public struct VolumePartitionInfo
    {
        public ulong start;         /**<Partition's start sector*/
        public ulong len;           /**<Partition's size in sectors*/
        public uint block_size;     /**< Sector's size*/
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 4096)]
        public string desc;         /**<Partition's description */
        public byte table_num;      /**<used Partition Table index*/
        public byte slot_num;       /**<index of volume in current volume*/
        public uint addr;           /**<virtual address of volume*/
        public VolumePartitionFlag flags;         /**<flags of the volume*/
        /// <summary>
        /// Private and never read here, but it keeps its slot in the record so later fields stay
        /// aligned with the native layout.
        /// </summary>
        IntPtr imgHandle;    /**<Image handle in case of opening Volume as Image*/
        /// <summary>
        /// An empty slot has both start and length zero; a partition beginning at sector 0 with
        /// nonzero length still counts as used.
        /// </summary>
        public bool IsDefault()
        {
            if (start == 0 && len == 0) return true;
            return false;
        }
    }
}
