/*
 * Holds MediaTek acquisition settings: chip version, storage type, download agent path, auth file
 * path and a generic-device flag, saved by protobuf-net under tags 1 to 5. The connection type is
 * always PreloaderConnection and is not stored. ToString builds a one-line summary for display.
 */
using System;
using EvidenceCenter.Base.Acquisition.Mobile;
using ProtoBuf;

namespace EvidenceCenter.Base.UI.Options.Acquisition.Mobile
{
    [Serializable]
	[ProtoContract]
	public sealed class MediatekAcquisitionOptions : MobileAcquisitionOptions, IMediatekAcquisitionOptions, IMobileAcquisitionOptions
	{
		private string chipVersion;
		private string storageType;
		private string downloadAgentPath;
		private string authFilePath;
		private bool isGenericMtkDevice;

		public override MobileConnectionType MobileConnectionType
		{
			get
			{
				MobileConnectionType mobileConnectionType = MobileConnectionType.PreloaderConnection;
				return mobileConnectionType;
			}
		}

		/// <summary>
		/// Fixed for this type and not stored, like the connection type.
		/// </summary>
		public MobileAcquisitionType MediatekAcquisitionType => MobileAcquisitionType.MTKAcquisition;

		[ProtoMember(1, Name = "ChipVersion")]
		public string ChipVersion
		{
			get => chipVersion;
			set => chipVersion = value;
        }

		[ProtoMember(2, Name = "StorageType")]
		public string StorageType
		{
			get => storageType;
			set => storageType = value;
		}

		[ProtoMember(3, Name = "DownloadAgentPath")]
		public string DownloadAgentPath
		{
			get => downloadAgentPath;
			set => downloadAgentPath = value;
		}

		[ProtoMember(4, Name = "AuthFilePath")]
		public string AuthFilePath
		{
			get => authFilePath;
			set => authFilePath = value;
		}

		/// <summary>
		/// The flag starts as false and stays false until something sets it.
		/// </summary>
		[ProtoMember(5, Name = "IsGenericMtkDevice")]
		public bool IsGenericMtkDevice
		{
			get => isGenericMtkDevice;
			set => isGenericMtkDevice = value;
		}

		/// <summary>
		/// Chip and storage always appear, and a null value prints as nothing, since C#
		/// concatenation treats null as an empty string. The DA and Auth parts are added only when
		/// their paths are non-empty. For example, chip "A", storage "B", no DA and auth "c" give
		/// "Chip: A, Storage: B, Auth: c".
		/// </summary>
		public override string ToString()
		{
			return "Chip: " + ChipVersion + ", Storage: " + StorageType + (string.IsNullOrEmpty(DownloadAgentPath) ? string.Empty : ", DA: " + DownloadAgentPath) + (string.IsNullOrEmpty(AuthFilePath) ? string.Empty : ", Auth: " + AuthFilePath);
		}

		public MediatekAcquisitionOptions()
		{
		}
    }
}
