namespace Fennetor.IO.Handles
{
    public enum AttributeTypeEnum
    {
        /// <summary>
        /// NTFS values are NTFS attribute type codes; UNIX values sit above 0x1000 to keep them
        /// apart.
        /// </summary>
        Default = 0x0001,


        NTFS_SI      = 0x0010,	// Standard File Information
        NTFS_ATTRLIST = 0x0020,	// Attribute List
        NTFS_FNAME   = 0x0030,	// File Name
        NTFS_VVER    = 0x0040,	// Volume Version
        /// <summary>
        /// Shares 0x40 with NTFS_VVER, so the two cannot be told apart by value.
        /// </summary>
        NTFS_OBJID   = 0x0040,	// Object ID
        NTFS_SEC     = 0x0050,	// Security Descriptor
        NTFS_VNAME   = 0x0060,	// Volume Name
        NTFS_VINFO   = 0x0070,	// Volume Information
        NTFS_DATA    = 0x0080,	// DATA
        NTFS_IDXROOT = 0x0090,	// Index Root
        NTFS_IDXALLOC= 0x00a0,	// Index Allocation
        NTFS_BITMAP  = 0x00b0,	// Bitmap
        NTFS_SYMLNK  = 0x00c0,  // Symbolic Link
        /// <summary>
        /// Shares 0xc0 with NTFS_SYMLNK, so ToString may return either name.
        /// </summary>
        NTFS_REPARSE = 0x00c0,	// Reparse Point
        NTFS_EAINFO  = 0x00d0,	// EA Information
        NTFS_EA      = 0x00e0,	// Extended Attribute
        NTFS_PROP    = 0x00f0,	// Property Set
        NTFS_LOG     = 0x0100,	// LOGGED_UTILITY_STREAM


        UNIX_INDIR   = 0x1001,	// UNIX Indirect Block
        UNIX_EXTENT  = 0x1002,	// UNIX Extent
    }
}
