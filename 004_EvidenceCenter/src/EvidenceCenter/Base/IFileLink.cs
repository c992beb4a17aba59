using System;

namespace EvidenceCenter.Base;

/// <summary>
/// Shortcut or jump list file, together with the volume and machine data stored in the link.
/// </summary>
public interface IFileLink : IDbFile
{
    /// <summary> Last access time of file from Jump List DestList </summary>
    DateTime FileAccessTimeFromDestList { get; }

    /// <summary>
    /// NetBIOS name of the machine stored in the link.
    /// </summary>
    string NetBiosName { get; }
    /// <summary>
    /// Volume label from the link target data.
    /// </summary>
    string DriveLabel { get; }
    long VolumeSerialNumber { get; }
    /// <summary>
    /// MAC addresses and boot times taken from the link's tracker data.
    /// </summary>
    string NewMacAddress { get; }
    string OriginMacAddress { get; }
    DateTime NewBootTime { get; }
    DateTime OriginBootTime { get; }
}
