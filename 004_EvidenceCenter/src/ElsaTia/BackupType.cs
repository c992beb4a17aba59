using System;
using ElsaTia;
using EvidenceCenter.Base.UI.Options.Reports;

namespace ElsaTia
{
	/// <summary>
	/// Тип архивной копии
	/// 
	/// Используется для определения типа конкретной резервной копии устройства
	/// и выбора правильного механизма обработки
	/// </summary>
	[Serializable]
	public enum BackupType
	{ 
		/// <summary>
		/// Values start at 1, so a default-initialized BackupType (0) matches no named member.
		/// </summary>
		E01 = 1, // E01 file
		DD = 2, // DD file maybe with header
		ADB = 3, // ADB backup
		ITunes = 4, // iTunes monolite backup
		ITunesUnpacked = 5, // iTunes unpacked backup
		Mem = 6, // Memory dump
		IOSFileSystemBackup = 7, //AFC backup
		Archive = 8,
		ACQUISITION = 9
	}
}
