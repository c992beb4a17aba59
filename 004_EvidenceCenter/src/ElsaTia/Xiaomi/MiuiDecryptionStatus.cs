/*
 * Serializable outcome codes for a MIUI decryption attempt; zero means Success.
 */
using System;

namespace ElsaTia.Xiaomi
{
	[Serializable]
	public enum MiuiDecryptionStatus
	{
		Success = 0,
		MiuiServerError = 1,
		TwoFactorRequired = 2,
		InvalidLoginParameters = 3,
		AnotherXiaomiAccountIsUsed = 4
	}
}
