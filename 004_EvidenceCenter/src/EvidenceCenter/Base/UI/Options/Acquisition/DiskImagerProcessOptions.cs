/*
 * Holds the settings for one disk imaging run: the source drive and whether it is physical, the
 * destination image path, the hash algorithm and output verification flag, the image format, and
 * output splitting. It is a plain data object that protobuf-net, XmlSerializer and binary
 * serialization can persist. Subclass data travels in the same protobuf message through the
 * ProtoInclude tag.
 */
using System;
using System.Xml.Serialization;
using EvidenceCenter.Base.Acquisition;
using EvidenceCenter.Options.Acquisition;
using ProtoBuf;
using Fennetor.Core.Analyzers;

namespace EvidenceCenter.Base.UI.Options.Acquisition
{
	/// <summary>
	/// Tag 50 carries a TableauImagerOptions instance's own fields as a nested message, so it must
	/// stay different from this class's member tags 1 to 8.
	/// </summary>
	[ProtoInclude(50, typeof(TableauImagerOptions))]
	[ProtoContract]
	[Serializable]
	public class DiskImagerProcessOptions : BaseOptions
	{
		[ProtoMember(1, Name = "SourceDrive")]
		public string SourceDrive;

		[ProtoMember(2, Name = "IsPhysical")]
		public bool IsPhysical;

		[ProtoMember(3, Name = "DestinationImageFilePath")]
		public string DestinationImageFilePath;

		[ProtoMember(4, Name = "HashType")]
		[XmlElement(Type = typeof(HashAlgorithmType))]
		public HashAlgorithmType HashType;

		[ProtoMember(6, Name = "HashAndVerifyOutput")]
		public bool HashAndVerifyOutput;

		[ProtoMember(7, Name = "ImageFormat")]
		[XmlElement(Type = typeof(DiskImageWriteFormat))]
		public DiskImageWriteFormat ImageFormat;

		[ProtoMember(8, Name = "SplitOutput")]
		public bool SplitOutput;

		/// <summary>
		/// protobuf-net matches members by tag, not by order, so tag 5 can sit here. IsRequired
		/// makes the value be written even when it is zero, so a stored 0 is not replaced on load
		/// by the 2147483648-byte initializer.
		/// </summary>
		[ProtoMember(5, Name = "SplitPartSizeBytes", IsRequired = true)]
		public long SplitPartSizeBytes = 2147483648L;

		/// <summary>
		/// Binary serialization skips this field. protobuf-net and XmlSerializer also leave it out,
		/// since it is internal and has no ProtoMember tag.
		/// </summary>
		[field: NonSerialized]
		internal string transientLabel;

		/// <summary>
		/// Declaring the bool constructor removes the implicit one, and deserializers need this
		/// public parameterless one.
		/// </summary>
		public DiskImagerProcessOptions()
		{
		}

		public DiskImagerProcessOptions(bool isDefault)
		{
			IsDefault = isDefault;
		}
	}
}
