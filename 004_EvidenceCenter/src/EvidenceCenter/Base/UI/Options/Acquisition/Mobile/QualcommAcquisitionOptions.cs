/*
 * Holds the settings for a Qualcomm EDL acquisition: the programmer file path and the COM port
 * name, saved by protobuf-net under tags 1 and 2. The connection type is fixed to
 * QualcommConnection and is not stored.
 */
using System;
using EvidenceCenter.Base.Acquisition.Mobile;
using ProtoBuf;

namespace EvidenceCenter.Base.UI.Options.Acquisition.Mobile
{
    [Serializable]
	[ProtoContract]
	public sealed class QualcommAcquisitionOptions : AndroidAcquisitionOptions
	{
		private string programmerPath;
		private string comPortName;

		public override MobileConnectionType MobileConnectionType
		{
			get
			{
				MobileConnectionType mobileConnectionType = MobileConnectionType.QualcommConnection;
				return mobileConnectionType;
			}
		}

		/// <summary>
		/// Fixed for this type and not stored, like the connection type.
		/// </summary>
		public MobileAcquisitionType QualcommAcquisitionType => MobileAcquisitionType.QualcommEDLAcquisition;

		[ProtoMember(1, Name = "ProgrammerPath")]
		public string ProgrammerPath
		{
			get => programmerPath;
			set => programmerPath = value;
        }

		[ProtoMember(2, Name = "ComPortName")]
		public string ComPortName
		{
			get => comPortName;
			set => comPortName = value;
        }

		/// <summary>
		/// Only the programmer path is shown, so two options that differ only in port print the
		/// same text. A null path gives "Programmer path: ".
		/// </summary>
		public override string ToString()
		{
			return "Programmer path: " + ProgrammerPath;
        }

		public QualcommAcquisitionOptions()
		{
		}
    }
}
