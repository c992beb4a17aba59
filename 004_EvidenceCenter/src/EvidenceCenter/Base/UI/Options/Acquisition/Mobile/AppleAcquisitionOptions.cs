using System;
using EvidenceCenter.Base.Acquisition.Mobile;
using ProtoBuf;

namespace EvidenceCenter.Base.UI.Options.Acquisition.Mobile
{
    /// <summary>
    /// Settings for an Apple device. Protobuf keys 1 to 3 are persisted and must stay stable.
    /// </summary>
    [Serializable]
    [ProtoContract]
    public sealed class AppleAcquisitionOptions : MobileAcquisitionOptions, IAppleAcquisitionOptions
    {
        /// <summary>
        /// Derived from the acquisition type, as for Android.
        /// </summary>
        public override MobileConnectionType MobileConnectionType => BaseEnumConverterHelper.ToConnectionType(AppleAcquisitionType);

        [ProtoMember(1, Name = "AppleAcquisitionType")]
        public MobileAcquisitionType AppleAcquisitionType { get; set; }

        [ProtoMember(2, Name = "AppleIDLogin")]
        public string AppleIDLogin { get; set; }

        [ProtoMember(3, Name = "AppleIDAppPassword")]
        public string AppleIDAppPassword { get; set; }
    }
}
