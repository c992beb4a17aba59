/*
 * Snapshot attribute flags. The low byte holds bits 0x1 to 0x80. The next bits start at 0x10000,
 * and EMPTY is zero.
 */
using System;

namespace Fennetor.IO.Handles
{
    [Serializable]
    [Flags]
    public enum SnapshotAttributeFlags
    {
        EMPTY = 0,
        PERSISTENT =        0x00000001,
        NO_AUTORECOVERY =   0x00000002,
        CLIENT_ACCESSIBLE = 0x00000004,
        NO_AUTO_RELEASE =   0x00000008,
        NO_WRITERS =        0x00000010,
        TRANSPORTABLE =     0x00000020,
        NOT_SURFACED =      0x00000040,
        NOT_TRANSACTED =    0x00000080,
        /// <summary>
        /// Bits 0x100 through 0x8000 are unassigned.
        /// </summary>
        HARDWARE_ASSISTED = 0x00010000,
        DIFFERENTIAL =      0x00020000,      
        PLEX =              0x00040000,      
        IMPORTED =          0x00080000,      
        EXPOSED_LOCALLY =   0x00100000,      
        EXPOSED_REMOTELY =  0x00200000,       
        AUTORECOVER =       0x00400000,       
        ROLLBACK_RECOVERY = 0x00800000,        
        DELAYED_POSTSNAPSHOT= 0x01000000,
        TXF_RECOVERY =      0x02000000,  
        /// <summary>
        /// Highest flag defined, at bit 26.
        /// </summary>
        APFS_VOLUME =       0x04000000,  
    }
}
