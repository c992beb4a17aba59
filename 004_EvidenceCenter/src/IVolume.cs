using System;
using System.Collections.Generic;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.Core.DataModel.Disk;

/// <summary>
/// Volume that may have parent and child volumes, partitions and disks.
/// </summary>
public interface IVolume : IKeyAbstraction
{
	bool IsMounted();
	IByteProvider Bytes();
	IDiskHandle Handle();
	/// <summary>
	/// The optional filter chooses which volumes to scan, and onCompleted runs once the scan is
	/// done.
	/// </summary>
	PartitionNode Scan(Func<IVolume, bool> filter = null, Action onCompleted = null);
	IReadOnlyList<IVolume> Children();
	IReadOnlyList<IVolumeInfo2> Partitions();
	IReadOnlyList<IVolume> Parents();
	IReadOnlyList<IDisk> Disks();
	/// <summary>
	/// Only records the mounted state; it does not perform a mount.
	/// </summary>
	void SetMounted(bool isMounted);
	void SetLabel(string label);
	DeviceType DeviceType();
	bool IsEncrypted();
	EncryptionStatus EncryptionStatus();
	/// <summary>
	/// The source path the volume was added from (a folder, an image file or a device path).
	/// </summary>
	string DeviceName();
	IVolume GetParent();
	IDiskInformation GetDiskInformation();
	string GetDisplayName();
	/// <summary>
	/// Where the source lies (physical or cloud); nested sources share their parent's.
	/// </summary>
	DiskLocation Location();
	int CaseId();
	bool IsLogicalImage();
	TimeZoneInfo TimeZone();
	IEnumerable<IProfile> GetProfiles();
}
