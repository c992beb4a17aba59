/*
 * Holds SIM card acquisition settings: the chosen method, the COM port name and description, a
 * PIN-set flag, the PIN bytes and the ICCID, all saved by protobuf-net under tags 1 to 6. Unlike
 * the other option classes here, the acquisition type is a stored, settable value rather than a
 * fixed one. The connection type stays fixed to SimCardConnection.
 */
using System;
using EvidenceCenter.Base.Acquisition.Mobile;
using ProtoBuf;

namespace EvidenceCenter.Base.UI.Options.Acquisition.Mobile
{
    [Serializable]
	[ProtoContract]
	public sealed class SimCardAcquisitionOptions : MobileAcquisitionOptions, ISimCardAcquisitionOptions, IMobileAcquisitionOptions
	{
		private MobileAcquisitionType simCardAcquisitionMethodType;
		private string comPortName;
		private string comPortDescription;
		private bool isPinSet;
		private byte[] pinCode;
		private string iccidNumber;

		public override MobileConnectionType MobileConnectionType
		{
			get
			{
				MobileConnectionType mobileConnectionType = MobileConnectionType.SimCardConnection;
				return mobileConnectionType;
			}
		}

		[ProtoMember(1, Name = "SimCardAcquisitionMethodType")]
		public MobileAcquisitionType SimCardAcquisitionMethodType
		{
			get => simCardAcquisitionMethodType;
			set => simCardAcquisitionMethodType = value;
        }

		[ProtoMember(2, Name = "ComPortName")]
		public string ComPortName
		{
			get => comPortName;
			set => comPortName = value;
        }

		[ProtoMember(3, Name = "ComPortDescription")]
		public string ComPortDescription
		{
			get => comPortDescription;
			set => comPortDescription = value;
        }

		/// <summary>
		/// IsPinSet and PinCode are set on their own, and nothing in this class keeps them
		/// consistent. Changing one leaves the other as it was.
		/// </summary>
		[ProtoMember(4, Name = "IsPinSet")]
		public bool IsPinSet
		{
			get => isPinSet;
			set => isPinSet = value;
        }

		[ProtoMember(5, Name = "PinCode")]
		public byte[] PinCode
		{
			get => pinCode;
			set => pinCode = value;
		}

		[ProtoMember(6, Name = "IccidNumber")]
		public string IccidNumber
		{
			get => iccidNumber;
			set => iccidNumber = value;
        }

		public SimCardAcquisitionOptions()
		{
		}
    }
}
