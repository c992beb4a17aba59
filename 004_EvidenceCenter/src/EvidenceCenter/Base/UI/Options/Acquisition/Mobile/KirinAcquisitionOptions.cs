/*
 * Holds the settings for a Kirin acquisition: a processor id and a COM port name, saved by
 * protobuf-net under tags 1 and 2. The connection type and acquisition type are fixed for this
 * class and never stored.
 */
using System;
using EvidenceCenter.Base.Acquisition.Mobile;
using ProtoBuf;

namespace EvidenceCenter.Base.UI.Options.Acquisition.Mobile
{
    [Serializable]
	[ProtoContract]
	public sealed class KirinAcquisitionOptions : AndroidAcquisitionOptions
	{
		private string processorId;
		private string comPortName;

		public override MobileConnectionType MobileConnectionType
		{
			get
			{
				MobileConnectionType mobileConnectionType = MobileConnectionType.HuaweiRecoveryMode;
				return mobileConnectionType;
			}
		}

		/// <summary>
		/// Fixed for this type and not stored, like the connection type.
		/// </summary>
		public MobileAcquisitionType KirinAcquisitionType => MobileAcquisitionType.KirinAcquisition;

		/// <summary>
		/// Keep tags 1 and 2 as they are, because renumbering them would stop options saved earlier
		/// from reading these values back.
		/// </summary>
		[ProtoMember(1, Name = "ProcessorId")]
		public string ProcessorId
		{
			get => processorId;
			set => processorId = value;
        }

		[ProtoMember(2, Name = "ComPortName")]
		public string ComPortName
		{
			get => comPortName;
			set => comPortName = value;
		}

		public KirinAcquisitionOptions()
		{
		}
    }
}
