/*
 * Windows disk model in which only device detection and logical-disk enumeration do work; every
 * other member throws NotImplementedException. Enumeration asks WMI's Win32_LogicalDisk for
 * removable and local drives and turns each drive into a LogicalDiskInfo with a root-style name, a
 * size and a mapped device type. If WMI raises ManagementException, it falls back to
 * Environment.GetLogicalDrives and gives each drive an unknown type and a size of -1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using Fennetor.Core.DataModel.Disk;
using Fennetor.Core.DataModel.Encryption;
using Fennetor.IO;
using Fennetor.IO.Handles;
using Fennetor.IO.Handles.Native;
using Fennetor.IO.Interfaces;

public class WindowsDiskModel : IDiskModel
{
	public EncryptionStatus SetImagePassword(IDiskHandle diskHandle, IDecryptionParameters decryptionParams)
	{
		throw new NotImplementedException();
	}

	public void SetPartitionPassword(IDiskHandle diskHandle, IFileSystem fileSystem, IDecryptionParameters options)
	{
		throw new NotImplementedException();
	}

	public EncryptionStatus SetWholeDriveEncryptionPwd(IDiskHandle diskHandle, ref VolumeInfo volume, IDecryptionParameters options, out IReadOnlyCollection<IFileSystem> unlockedPartitions)
	{
		throw new NotImplementedException();
	}

	public EncryptionStatus SetVolumePartitionPassword(IDiskHandle diskHandle, VolumePartitionInfo vp, IDecryptionParameters options, out IReadOnlyCollection<IFileSystem> unlockedPartitions)
	{
		throw new NotImplementedException();
	}

	public void PrepareDeduplicationData(IDiskHandle handle, IFileSystem fs)
	{
		throw new NotImplementedException();
	}

	public DuplicateStatus IsFileDuplicate(IDiskHandle handle, IFileSystem fs, ulong nativeAddress)
	{
		throw new NotImplementedException();
	}

	public IDiskHandle OpenDiskHandle(DiskHandleDescription description)
	{
		throw new NotImplementedException();
	}

	public IByteProvider OpenByteStream(DiskHandleDescription description)
	{
		throw new NotImplementedException();
	}

	public IByteProvider OpenSnapshotRead(int diskId, Func<IDiskHandle, SnapshotInfo> snapshotInfoFunc)
	{
		throw new NotImplementedException();
	}

	public IByteProvider OpenVolumePartitionRead(int diskId, long offset, long length)
	{
		throw new NotImplementedException();
	}

	public IDiskInformation DetectDeviceInformation(string path)
	{
		// Only the path's root is kept, so C:\Data\x.img gives C:\. The property dictionary passed
		// in is always empty.
		IDiskInformation result = null;
		string pathRoot = System.IO.Path.GetPathRoot(path);
		result = new Fennetor.IO.PlainDiskInformation(pathRoot, new Dictionary<string, string>());
		return result;
	}

	public IFileSystem CreateFileSystem(int partitionId, string folder, string mountPoint, DriveFileSystemInfo fsInfo)
	{
		throw new NotImplementedException();
	}

	public IEnumerable<LogicalDiskInfo> EnumerateLogicalDisks()
	{
		IList<LogicalDiskInfo> result = new List<LogicalDiskInfo>();
		try
		{
			// In WMI, DriveType 2 is removable and 3 is a local disk, so other drive kinds such as
			// network or optical drives never reach the loop.
			using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher("select DeviceID, DriveType, Size from Win32_LogicalDisk where DriveType = 2 or DriveType = 3"))
			{
				foreach (ManagementObject current in managementObjectSearcher.Get().OfType<ManagementObject>())
				{
					// Each ManagementObject is disposed once its values have been read.
					using (current)
					{
						if (current["DeviceID"] == null)
						{
							continue;
						}
						// A DeviceID such as C: becomes C:\, the same form GetLogicalDrives
						// returns in the fallback.
						string text = $"{current["DeviceID"]}\\";
						uint driveType = uint.Parse($"{current["DriveType"]}");
						// A missing Size becomes the text -1, so an unknown size reads as -1 here,
						// as it does in the fallback.
						long size = long.Parse($"{current["Size"] ?? -1}");
						result.Add(new LogicalDiskInfo
						{
							DeviceType = GetDeviceType(driveType),
							DiskName = text,
							DiskSize = size,
							DeviceKind = Fennetor.IO.Handles.DeviceKind.Unknown
						});
					}
				}
			}
		}
		catch (ManagementException)
		{
			// Only a ManagementException leads here. Entries added before it stay in the list, and
			// then every logical drive of any kind is appended with size -1.
			string[] logicalDrives = Environment.GetLogicalDrives();
			foreach (string diskName in logicalDrives)
			{
				result.Add(new LogicalDiskInfo
				{
					DeviceType = DeviceType.Unknown,
					DeviceKind = Fennetor.IO.Handles.DeviceKind.Unknown,
					DiskSize = -1L,
					DiskName = diskName
				});
			}
		}
		return result;
	}

	private static DeviceType GetDeviceType(uint driveType)
	{
		// Only 2 maps to Removable; 3 and every other value give Unknown.
		switch (driveType)
		{
		case 2u:
			return DeviceType.Removable;
		case 3u:
			return DeviceType.Unknown;
		default:
			return DeviceType.Unknown;
		}
	}
}
