/*
 * Mobile acquisition options for a Spreadtrum connection, adding a chip version and a partition
 * list to the inherited settings. The connection type and acquisition type are fixed by the class
 * and not stored, so only the two properties become protobuf members.
 */
namespace EvidenceCenter.Base.UI.Options.Acquisition.Mobile
{
    using System;
    using System.Collections.Generic;
    using EvidenceCenter.Base.Acquisition.Mobile;

    [Serializable]
    [ProtoBuf.ProtoContract]
    public sealed class SpreadtrumAcquisitionOptions : MobileAcquisitionOptions, ISpreadtrumAcquisitionOptions
    {
        public override MobileConnectionType MobileConnectionType => MobileConnectionType.SpreadtrumConnection;

        /// <summary>
        /// Fixed for this type and not stored, like the connection type.
        /// </summary>
        public MobileAcquisitionType SpreadtrumAcquisitionType => MobileAcquisitionType.SpreadtrumAcquisition;

        /// <summary>
        /// Tags 1 and 2 identify these fields in the protobuf stream, so renumbering them would
        /// stop earlier data from reading back correctly.
        /// </summary>
        [ProtoBuf.ProtoMember(1, Name = "ChipVersion")]
        public string? ChipVersion { get; set; }

        [ProtoBuf.ProtoMember(2, Name = "Partitions")]
        public List<string>? Partitions { get; set; }

        public override string ToString()
        {
            // A null ChipVersion concatenates as empty, giving "Chip: ".
            return "Chip: " + ChipVersion;
        }
    }
}
