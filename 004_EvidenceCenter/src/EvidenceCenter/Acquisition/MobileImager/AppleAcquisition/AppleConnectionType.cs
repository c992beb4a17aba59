/*
 * Serializable connection kinds numbered in steps of ten, with None as zero.
 */
using System;

namespace EvidenceCenter.Acquisition.MobileImager.AppleAcquisition
{
	[Serializable]
	public enum AppleConnectionType
	{
		None = 0,
		ITunes = 10,
		SSH = 20
	}
}
