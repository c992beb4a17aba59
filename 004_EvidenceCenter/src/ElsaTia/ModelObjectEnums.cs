/*
 * Serializable enumerations for Bluetooth device classes, call log boxes, cloud message kinds,
 * mobile device platforms and note kinds. Stored values depend on the explicit numbers, so when
 * new members are added the existing ones must keep their values.
 */
using System;

namespace ElsaTia
{
	/// <summary>
	/// Major classes are multiples of 256, for example PHONE = 512 = 2 × 256 and UNCATEGORIZED =
	/// 7936 = 31 × 256. Each minor value below keeps its major value above the lowest eight bits,
	/// as in PHONE_SMART = 524 = 512 + 12.
	/// </summary>
	[Serializable]
	public enum BluetoothDeviceMajorType
	{
		MISC = 0,
		AUDIO_VIDEO = 1024,
		COMPUTER = 256,
		HEALTH = 2304,
		IMAGING = 1536,
		NETWORKING = 768,
		PERIPHERAL = 1280,
		PHONE = 512,
		TOY = 2048,
		UNCATEGORIZED = 7936,
		WEARABLE = 1792
	}

	/// <summary>
	/// Several names share a value with the bare major name: AUDIO_VIDEO_UNCATEGORIZED and
	/// AUDIO_VIDEO are both 1024. For that reason Enum.ToString and round-trip parsing cannot tell
	/// such aliases apart.
	/// </summary>
	[Serializable]
	public enum BluetoothDeviceMinorType
	{
		MISC = 0,
		AUDIO_VIDEO = 1024,
		AUDIO_VIDEO_CAMCORDER = 1076,
		AUDIO_VIDEO_CAR_AUDIO = 1056,
		AUDIO_VIDEO_HANDSFREE = 1032,
		AUDIO_VIDEO_HEADPHONES = 1048,
		AUDIO_VIDEO_HIFI_AUDIO = 1064,
		AUDIO_VIDEO_LOUDSPEAKER = 1044,
		AUDIO_VIDEO_MICROPHONE = 1040,
		AUDIO_VIDEO_PORTABLE_AUDIO = 1052,
		AUDIO_VIDEO_SET_TOP_BOX = 1060,
		AUDIO_VIDEO_UNCATEGORIZED = 1024,
		AUDIO_VIDEO_VCR = 1068,
		AUDIO_VIDEO_VIDEO_CAMERA = 1072,
		AUDIO_VIDEO_VIDEO_CONFERENCING = 1088,
		AUDIO_VIDEO_VIDEO_DISPLAY_AND_LOUDSPEAKER = 1084,
		AUDIO_VIDEO_VIDEO_GAMING_TOY = 1096,
		AUDIO_VIDEO_VIDEO_MONITOR = 1080,
		AUDIO_VIDEO_WEARABLE_HEADSET = 1028,
		COMPUTER = 256,
		COMPUTER_DESKTOP = 260,
		COMPUTER_HANDHELD_PC_PDA = 272,
		COMPUTER_LAPTOP = 268,
		COMPUTER_PALM_SIZE_PC_PDA = 276,
		COMPUTER_SERVER = 264,
		COMPUTER_UNCATEGORIZED = 256,
		COMPUTER_WEARABLE = 280,
		HEALTH = 2304,
		HEALTH_BLOOD_PRESSURE = 2308,
		HEALTH_DATA_DISPLAY = 2332,
		HEALTH_GLUCOSE = 2320,
		HEALTH_PULSE_OXIMETER = 2324,
		HEALTH_PULSE_RATE = 2328,
		HEALTH_THERMOMETER = 2312,
		HEALTH_UNCATEGORIZED = 2304,
		HEALTH_WEIGHING = 2316,
		IMAGING = 1536,
		PHONE = 512,
		PHONE_CELLULAR = 516,
		PHONE_CORDLESS = 520,
		PHONE_ISDN = 532,
		PHONE_MODEM_OR_GATEWAY = 528,
		PHONE_SMART = 524,
		PHONE_UNCATEGORIZED = 512,
		TOY = 2048,
		TOY_CONTROLLER = 2064,
		TOY_DOLL_ACTION_FIGURE = 2060,
		TOY_GAME = 2068,
		TOY_ROBOT = 2052,
		TOY_UNCATEGORIZED = 2048,
		TOY_VEHICLE = 2056,
		WEARABLE = 1792,
		WEARABLE_GLASSES = 1812,
		WEARABLE_HELMET = 1808,
		WEARABLE_JACKET = 1804,
		WEARABLE_PAGER = 1800,
		WEARABLE_UNCATEGORIZED = 1792,
		WEARABLE_WRIST_WATCH = 1796,
		NETWORKING = 768,
		PERIPHERAL = 1280,
		UNCATEGORIZED = 7936
	}

	/// <summary>
	/// All is 0, so an unset CallBoxType reads as All rather than as a specific box.
	/// </summary>
	[Serializable]
	public enum CallBoxType
	{
		All = 0,
		Incoming = 1,
		Outgoing = 2,
		Missed = 3,
		Voicemail = 4,
		Rejected = 5,
		Blocked = 6,
		AnsweredExternally = 7
	}

	/// <summary>
	/// Undefined is 13, not 0, so an uninitialized value reads as Text.
	/// </summary>
	[Serializable]
	public enum CloudMessageType
	{
		Text = 0,
		Audio = 1,
		Video = 2,
		Image = 3,
		Contact = 4,
		Sticker = 5,
		Document = 6,
		Location = 7,
		FileTransfer = 8,
		CallAudioMissed = 9,
		CallVideoMissed = 10,
		CallAudioGroupMissed = 11,
		CallVideoGroupMissed = 12,
		Undefined = 13,
		CallAudio = 14,
		CallVideo = 15
	}

	[Serializable]
	public enum MobileDeviceType
	{
		None = 0,
		Spreadtrum = 1,
		Android = 2,
		Apple = 3,
		Mtp = 4,
		Mtk = 5
	}

	[Serializable]
	public enum NoteTypeEnum
	{
		DefaultNote = 0,
		GoogleActivity = 1,
		GoogleComment = 2,
		NoteToDoList = 3
	}
}
