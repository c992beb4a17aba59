/*
 * Serializable enumeration of recognized evidence image and backup sources, with Invalid as the
 * zero default.
 */
using System;
using System.Collections.Generic;
using Fennetor.IO;
using Fennetor.Core.DataModel.Encryption;

namespace ElsaTia
{
	/// <summary>
	/// List of known types for which we choose analyzers
	/// </summary>
	[Serializable]
	public enum WelrafenImageType
	{
		Invalid = 0,
		ICloudLogical = 1,
		IOsITunesBackup = 2,
		IOsPhysical = 3,
		AndroidAb = 4,
		AndroidAgentLogical = 5,
		AndroidPhysical = 6,
		AndroidOdinRamBackup = 7,
		DriveImage = 8,
		RAMImage = 9,
		MediatekBackup = 10,
		Archive = 11,
		ChromeSync = 12,
		GoogleMyActivity = 13,
		SpreadtrumBackup = 14,
		AndroidAdvancedAdb = 15,
		AndroidWhatsApp = 16,
		AndroidTelegram = 17,
		AndroidSignal = 18,
		AndroidGenericApp = 19,
		Instagram = 20,
		VK = 21,
		Telegram = 22,
		HuaweiCloud = 23,
		Mega = 24,
		/// <summary>
		/// Combined is set apart at 99, which leaves 25 to 98 free, so new single-source kinds can
		/// be added without colliding with it.
		/// </summary>
		Combined = 99
	};
}
