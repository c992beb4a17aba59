/*
 * Holds the Android-specific acquisition settings as a protobuf-net contract that extends the
 * shared mobile options. protobuf-net writes it as a nested message under tag 30 of its base
 * class, and it can itself carry a subtype under tag 100 or 150. The mobile connection type is not
 * stored; it is recomputed from AndroidAcquisitionType on every read.
 */
using EvidenceCenter.Options;
using System;
using System.Collections.Generic;
using EvidenceCenter.Options.Acquisition.Mobile;
using EvidenceCenter.Base.Acquisition.Mobile;
using ProtoBuf;
using EvidenceCenter.Base.Acquisition.Mobile.Android;

namespace EvidenceCenter.Base.UI.Options.Acquisition.Mobile
{
    /// <summary>
    /// Subtype tags 100 and 150 lie above every field number used here (1 to 17), so they do not
    /// clash. Renumbering either tag would stop already serialized subtype data from resolving to
    /// the right class.
    /// </summary>
    [ProtoInclude(150, typeof(KirinAcquisitionOptions))]
    [ProtoInclude(100, typeof(QualcommAcquisitionOptions))]
    [ProtoContract]
	[Serializable]
	public class AndroidAcquisitionOptions : MobileAcquisitionOptions
    {
       
        /// <summary>
        /// This has no ProtoMember attribute, so it is never written. It is derived through
        /// BaseEnumConverterHelper on each get, so after deserialization it follows
        /// AndroidAcquisitionType.
        /// </summary>
        public override MobileConnectionType MobileConnectionType => BaseEnumConverterHelper.ToConnectionType(AndroidAcquisitionType);

        [ProtoMember(1, Name = "AndroidConnectionType")]
        public AndroidConnectionType AndroidConnectionType { get; set; }

        [ProtoMember(2, Name = "AndroidAcquisitionType")]
        public MobileAcquisitionType AndroidAcquisitionType { get; set; }

        [ProtoMember(3, Name = "DoAdbBackupShared")]
        public bool DoAdbBackupShared { get; set; }

        [ProtoMember(4, Name = "DoAdbBackupApk")]
        public bool DoAdbBackupApk { get; set; }

        [ProtoMember(5, Name = "SymbolicName")]
        public string SymbolicName { get; set; }

        /// <summary>
        /// Like the other list properties here, this has no initializer, so a newly constructed
        /// instance holds null rather than an empty list.
        /// </summary>
        [ProtoMember(6, Name = "PartitionPaths")]
        public List<string> PartitionPaths { get; set; }

        [ProtoMember(7, Name = "PID")]
        public int PID { get; set; }

        [ProtoMember(8, Name = "VID")]
        public int VID { get; set; }

        [ProtoMember(10, Name = "ApksToDowngrade")]
        public List<string> ApksToDowngrade { get; set; }

        /// <summary>
        /// Field number 11 stays in the contract, so data written with this flag set still
        /// deserializes.
        /// </summary>
        [ProtoMember(11, Name = "IsApkDowngrade")]
        [Obsolete("It is now possible to know if downgrade is neeeded through AndroidAcquisitionType property")]
        public bool IsApkDowngrade { get; set; }

        [ProtoMember(12, Name = "IsApkDowngradeRestore")]
        public bool IsApkDowngradeRestore { get; set; }

        [ProtoMember(13, Name = "ApksAvailableForDowngrade")]
        public List<string> ApksAvailableForDowngrade { get; set; }

        [ProtoMember(14, Name = "ApksAvailableForRestoration")]
        public List<string> ApksAvailableForRestoration { get; set; }

        [ProtoMember(15, Name = "ApksToRestore")]
        public List<string> ApksToRestore { get; set; }

        /// <summary>
        /// The contract name ScreenCapOptions differs from the property name. protobuf-net encodes
        /// the value by its number, 16, so the name only shows up in generated schemas.
        /// </summary>
        [ProtoMember(16, Name = "ScreenCapOptions")]
        public ScreenCapturerAcquisitionOptions ScreenCapturerOptions { get; set; }

        [ProtoMember(17, Name = "AgentAcquisitionFolder")]
        public string AgentAcquisitionFolder { get; set; }
    }
}
