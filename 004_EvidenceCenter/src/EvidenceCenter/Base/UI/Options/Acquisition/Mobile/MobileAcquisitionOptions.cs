/*
 * Defines the abstract root of the mobile acquisition option contracts. It holds the target folder
 * and device names shared by every platform, and registers each platform subclass with
 * protobuf-net so that the concrete type survives a round trip.
 */
using System;
using ProtoBuf;
using EvidenceCenter.Base.Acquisition.Mobile;

namespace EvidenceCenter.Base.UI.Options.Acquisition.Mobile
{
    /// <summary>
    /// AndroidAcquisitionOptions also uses tag 100 for one of its own subtypes. That is allowed
    /// because each class has its own numbering, but the tags here must stay distinct from this
    /// class's members 1 to 3.
    /// </summary>
    [ProtoInclude(130, typeof(SimCardAcquisitionOptions))]
    [ProtoInclude(100, typeof(SpreadtrumAcquisitionOptions))]
    [ProtoInclude(90, typeof(MediatekAcquisitionOptions))]
    [ProtoInclude(60, typeof(AppleAcquisitionOptions))]
    [ProtoInclude(30, typeof(AndroidAcquisitionOptions))]
    [ProtoContract]
	[Serializable]
	public abstract class MobileAcquisitionOptions: BaseOptions, IMobileAcquisitionOptions
    {
        /// <summary>
        /// Each subclass supplies this value. The Android subclass maps it from its acquisition
        /// type.
        /// </summary>
        public abstract MobileConnectionType MobileConnectionType { get; }

        [ProtoMember(1, Name = "TargetFolderPath")]
        public string TargetFolderPath { get; set; }

        [ProtoMember(2, Name = "DeviceName")]
        public string DeviceName { get; set; }

        [ProtoMember(3, Name = "DeviceModelName")]
        public string DeviceModelName { get; set; }
    }
}
