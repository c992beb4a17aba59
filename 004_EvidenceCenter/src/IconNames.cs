/// <summary>
/// Maps each kind of data to the file name of its icon through parameterless static methods that
/// return fixed strings. There is no state and no required order of calls. Most names end in .ico,
/// and their letter case varies, so the strings must be used exactly as returned.
/// </summary>
public static class IconNames
{
	public static string DropboxIcon()
	{
		return "Dropbox.ico";
	}

	public static string GoogleMapsIcon()
	{
		return "GoogleMaps.ico";
	}

	public static string GeolocationDataIcon()
	{
		return "GeolocationData.ico";
	}

	public static string SmsIcon()
	{
		return "sms.ico";
	}

	public static string CallsIcon()
	{
		return "calls.ico";
	}

	public static string GoogleDuoIcon()
	{
		return "googleduo.ico";
	}

	public static string ContactIcon()
	{
		return "contact.ico";
	}

	public static string ChatsIcon()
	{
		// Returns a bare name with no .ico extension, unlike most of the other methods in this
		// class.
		return "Chats";
	}

	public static string MailIcon()
	{
		return "mail.ico";
	}

	public static string PicturesIcon()
	{
		return "pictures.ico";
	}

	public static string SkyDriveIcon()
	{
		return "skydrive.ico";
	}

	public static string YandexDiskIcon()
	{
		return "yandexDisk.ico";
	}

	public static string FacebookIcon()
	{
		return "Facebook.ico";
	}

	public static string UnnamedIcon()
	{
		return "";
	}

	public static string JumpListIcon()
	{
		return "jump_list.ico";
	}

	public static string PictureFilesIcon()
	{
		// Returns the same file as PicturesIcon, so both kinds show one image, but each string is
		// separate and changing one does not change the other.
		return "pictures.ico";
	}

	public static string FileLinkIcon()
	{
		return "file_link.ico";
	}

	public static string JumpListIconAlias()
	{
		// Calls JumpListIcon instead of repeating the string, so this alias always follows it if
		// that file name changes.
		return JumpListIcon();
	}

	public static string NoticeIcon()
	{
		return "notice.ico";
	}

	public static string PaymentSystemsIcon()
	{
		return "payment_systems.ico";
	}

	public static string CalendarIcon()
	{
		return "calendar.ico";
	}

	public static string NotesIcon()
	{
		return "notes.ico";
	}

	public static string VoiceMessageIcon()
	{
		return "voice_message.ico";
	}

	public static string TorrentIcon()
	{
		return "torrent.ico";
	}

	public static string ApplicationsIcon()
	{
		return "applications.ico";
	}

	public static string BluetoothIcon()
	{
		return "Bluetooth.ico";
	}

	public static string WirelessIcon()
	{
		return "wireless.ico";
	}

	public static string NetworkIcon()
	{
		return "network.ico";
	}

	public static string MacMailIcon()
	{
		// Kept separate from the mail.ico returned by MailIcon, so this kind gets its own image.
		return "MacMail.ico";
	}

	public static string TaxiIcon()
	{
		return "taxi.ico";
	}

	public static string XmppIcon()
	{
		return "Xmpp.ico";
	}

	public static string SwarmIcon()
	{
		return "swarm.ico";
	}

	public static string GoogleDriveIcon()
	{
		return "GoogleDrive.ico";
	}

	public static string CloudFilesIcon()
	{
		return "cloud_files.ico";
	}

	public static string BitcoinIcon()
	{
		// The file name is bitcoinicon.ico, which cannot be rebuilt from the method name alone.
		return "bitcoinicon.ico";
	}

	public static string BitcoinArmoryIcon()
	{
		return "bitcoinarmory.ico";
	}

	public static string JaxxIcon()
	{
		return "jaxx.ico";
	}

	public static string RegistryArtifactsIcon()
	{
		return "registry_artifacts.ico";
	}

	public static string PrefetchFilesIcon()
	{
		return "prefetch_files.ico";
	}

	public static string SystemFilesIcon()
	{
		return "system_files.ico";
	}

	public static string FaceTimeIcon()
	{
		return "FaceTime.ico";
	}

	public static string CarboniteIcon()
	{
		return "carbonite.ico";
	}

	public static string GoogleDocIcon()
	{
		return "google_doc.ico";
	}

	public static string PasswordsIcon()
	{
		return "Passwords.ico";
	}

	public static string MobileDeviceBackupsIcon()
	{
		return "mobile_device_backups.ico";
	}

	public static string MacOsTimeMachineIcon()
	{
		// The file name is all lower case and run together, unlike the mixed case of the method
		// name.
		return "macostimemachine.ico";
	}
}
