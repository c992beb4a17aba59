/*
 * Extends the disk imager settings with values for Tableau imaging operations: an operation type,
 * an address, a user name, a password and a session string. It also holds numeric identifiers for
 * the source disk and for the source and destination file systems, plus a destination host, folder
 * name and file name base. Every member is a plain property over a private field. It is serialized
 * as the nested message that the base class's ProtoInclude tag 50 points to, so its own tags 1 to
 * 11 cannot clash with the base's tags 1 to 8.
 */
using System;
using System.Xml.Serialization;
using Fennetor.Core;
using EvidenceCenter.Base.UI.Options.Acquisition;
using ProtoBuf;

namespace EvidenceCenter.Options.Acquisition
{
	[ProtoContract]
	[Serializable]
	public class TableauImagerOptions : DiskImagerProcessOptions
	{
		private TableauOperationType operationType;

		private string address;

		private string user;

		private string password;

		private string session;

		private ulong sourceDiskId;

		private ulong sourceFileSystemId;

		private ulong destinationFileSystemId;

		private string destinationHost;

		private string destinationFolderName;

		private string destinationFileNameBase;

		/// <summary>
		/// None of the three serializers in use writes this field, so it never survives a save and
		/// load.
		/// </summary>
		[field: NonSerialized]
		internal string transientText;

		/// <summary>
		/// XmlElement names the enum type for XmlSerializer, the same way the base class marks its
		/// HashType and ImageFormat fields.
		/// </summary>
		[XmlElement(Type = typeof(TableauOperationType))]
		[ProtoMember(1, Name = "OperationType")]
		public TableauOperationType OperationType
		{
			get
			{
				return operationType;
			}
			set
			{
				operationType = value;
			}
		}

		/// <summary>
		/// This member is written under tag 2 with the protobuf name DestinationDiskId, not the
		/// property name. Saved data is matched by tag number, so the name shows up only in
		/// generated schemas.
		/// </summary>
		[ProtoMember(2, Name = "DestinationDiskId")]
		public string Address
		{
			get
			{
				return address;
			}
			set
			{
				address = value;
			}
		}

		[ProtoMember(3, Name = "User")]
		public string User
		{
			get
			{
				return user;
			}
			set
			{
				user = value;
			}
		}

		[ProtoMember(4, Name = "Password")]
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}

		[ProtoMember(5, Name = "Session")]
		public string Session
		{
			get
			{
				return session;
			}
			set
			{
				session = value;
			}
		}

		/// <summary>
		/// The three identifiers are unsigned 64-bit values that protobuf-net writes as varints. A
		/// zero value is not written and reads back as zero.
		/// </summary>
		[ProtoMember(6, Name = "SourceDiskId")]
		public ulong SourceDiskId
		{
			get
			{
				return sourceDiskId;
			}
			set
			{
				sourceDiskId = value;
			}
		}

		[ProtoMember(7, Name = "SourceFileSystemId")]
		public ulong SourceFileSystemId
		{
			get
			{
				return sourceFileSystemId;
			}
			set
			{
				sourceFileSystemId = value;
			}
		}

		[ProtoMember(8, Name = "DestinationFileSystemId")]
		public ulong DestinationFileSystemId
		{
			get
			{
				return destinationFileSystemId;
			}
			set
			{
				destinationFileSystemId = value;
			}
		}

		[ProtoMember(9, Name = "DestinationHost")]
		public string DestinationHost
		{
			get
			{
				return destinationHost;
			}
			set
			{
				destinationHost = value;
			}
		}

		[ProtoMember(10, Name = "DestinationFolderName")]
		public string DestinationFolderName
		{
			get
			{
				return destinationFolderName;
			}
			set
			{
				destinationFolderName = value;
			}
		}

		[ProtoMember(11, Name = "DestinationFileNameBase")]
		public string DestinationFileNameBase
		{
			get
			{
				return destinationFileNameBase;
			}
			set
			{
				destinationFileNameBase = value;
			}
		}

		public TableauImagerOptions()
		{
		}

		/// <summary>
		/// This constructor sets only the inherited IsDefault flag. The base's parameterless
		/// constructor runs implicitly, so base fields keep their initial values, including
		/// SplitPartSizeBytes at 2147483648.
		/// </summary>
		public TableauImagerOptions(bool isDefault)
		{
			IsDefault = isDefault;
		}
	}
}
