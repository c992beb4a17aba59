/*
 * Holds the extracted contents of one device image as typed record lists (contacts, messages,
 * calls, browser data, files, passwords, backups and more), mapped to XML through XmlSerializer
 * attributes. Every list starts empty, but each setter accepts any value, including null.
 * ExportAll and ExportAllAlt take one path and pass it to a per-item method on every backup, every
 * file in the five file lists, and every mail, MMS, chat, note and keychain entry. Both methods
 * share VisitAll to walk the backups and file lists. A backup given to the constructor is the only
 * item seeded at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml;

namespace ElsaTia
{
	/// <summary>
	/// Класс образа
	/// </summary>
	[Serializable]
	[XmlRoot]
	public sealed class WelrafenImage : FileRecordBase
	{
		/// <summary>
		/// Backing field for Type; it is written as an XML attribute on the root element, not as a
		/// child element.
		/// </summary>
		private WelrafenImageType type;

		/// <summary>
		/// Set to the local time when the object is constructed; during deserialization the setter
		/// overwrites it only if the XML carries a CreatedAt attribute.
		/// </summary>
		private DateTime createdAt = DateTime.Now;

		/// <summary>
		/// Starts null; with no Xml attribute on its property, XmlSerializer writes it as a child
		/// element when it is set.
		/// </summary>
		private MobileDeviceInfo mobileDeviceInfo;

		[XmlAttribute]
		public WelrafenImageType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		[XmlAttribute]
		public DateTime CreatedAt
		{
			get
			{
				return createdAt;
			}
			set
			{
				createdAt = value;
			}
		}

		/// <summary>
		/// Computed from Backups and not stored, so XmlIgnore keeps it out of the XML; it returns
		/// false for an empty list and throws ArgumentNullException if Backups has been set to
		/// null.
		/// </summary>
		[XmlIgnore]
		public bool HasPhysicalBackup => Backups.Any((Backup backup) => backup.IsPhysical);

		public MobileDeviceInfo MobileDeviceInfo
		{
			get
			{
				return mobileDeviceInfo;
			}
			set
			{
				mobileDeviceInfo = value;
			}
		}

		/// <summary>
		/// Starting each list empty lets callers add items without a null check; a caller can still
		/// replace it with null through the setter.
		/// </summary>
		private List<Contact> contacts = new List<Contact>();

		[XmlArray]
		[XmlArrayItem(typeof(Contact))]
		public List<Contact> Contacts
		{
			get
			{
				return contacts;
			}
			set
			{
				contacts = value;
			}
		}

		private List<SMSMessage> smsMessages = new List<SMSMessage>();

		[XmlArray]
		[XmlArrayItem(typeof(SMSMessage))]
		public List<SMSMessage> SMSMessages
		{
			get
			{
				return smsMessages;
			}
			set
			{
				smsMessages = value;
			}
		}

		private List<MMSMessage> mmsMessages = new List<MMSMessage>();

		[XmlArrayItem(typeof(MMSMessage))]
		[XmlArray]
		public List<MMSMessage> MMSMessages
		{
			get
			{
				return mmsMessages;
			}
			set
			{
				mmsMessages = value;
			}
		}

		private List<CallInfo> calls = new List<CallInfo>();

		[XmlArray]
		[XmlArrayItem(typeof(CallInfo))]
		public List<CallInfo> Calls
		{
			get
			{
				return calls;
			}
			set
			{
				calls = value;
			}
		}

		private List<CalendarEvent> calendarEvents = new List<CalendarEvent>();

		[XmlArray]
		[XmlArrayItem(typeof(CalendarEvent))]
		public List<CalendarEvent> CalendarEvents
		{
			get
			{
				return calendarEvents;
			}
			set
			{
				calendarEvents = value;
			}
		}

		private List<Note> notes = new List<Note>();

		[XmlArray]
		[XmlArrayItem(typeof(Note))]
		public List<Note> Notes
		{
			get
			{
				return notes;
			}
			set
			{
				notes = value;
			}
		}

		private List<GooglePlusComment> googlePlusComments = new List<GooglePlusComment>();

		[XmlArray]
		[XmlArrayItem(typeof(GooglePlusComment))]
		public List<GooglePlusComment> GooglePlusComments
		{
			get
			{
				return googlePlusComments;
			}
			set
			{
				googlePlusComments = value;
			}
		}

		private List<GooglePlusActivity> googlePlusActivities = new List<GooglePlusActivity>();

		[XmlArray]
		[XmlArrayItem(typeof(GooglePlusActivity))]
		public List<GooglePlusActivity> GooglePlusActivities
		{
			get
			{
				return googlePlusActivities;
			}
			set
			{
				googlePlusActivities = value;
			}
		}

		private List<GeolocationData> geolocations = new List<GeolocationData>();

		[XmlArray]
		[XmlArrayItem(typeof(GeolocationData))]
		public List<GeolocationData> Geolocations
		{
			get
			{
				return geolocations;
			}
			set
			{
				geolocations = value;
			}
		}

		private List<LinkInfo> browserHistory = new List<LinkInfo>();

		[XmlArray]
		[XmlArrayItem(typeof(LinkInfo))]
		public List<LinkInfo> BrowserHistory
		{
			get
			{
				return browserHistory;
			}
			set
			{
				browserHistory = value;
			}
		}

		private List<LinkInfo> browserFavorites = new List<LinkInfo>();

		[XmlArray]
		[XmlArrayItem(typeof(LinkInfo))]
		public List<LinkInfo> BrowserFavorites
		{
			get
			{
				return browserFavorites;
			}
			set
			{
				browserFavorites = value;
			}
		}

		private List<SearchInfo> browserSearches = new List<SearchInfo>();

		[XmlArrayItem(typeof(SearchInfo))]
		[XmlArray]
		public List<SearchInfo> BrowserSearches
		{
			get
			{
				return browserSearches;
			}
			set
			{
				browserSearches = value;
			}
		}

		private List<MailMessage> mailMessages = new List<MailMessage>();

		[XmlArray]
		[XmlArrayItem(typeof(MailMessage))]
		public List<MailMessage> MailMessages
		{
			get
			{
				return mailMessages;
			}
			set
			{
				mailMessages = value;
			}
		}

		/// <summary>
		/// Backups is walked first by VisitAll and is also read by HasPhysicalBackup.
		/// </summary>
		private List<Backup> backups = new List<Backup>();

		[XmlArray]
		[XmlArrayItem(typeof(Backup))]
		public List<Backup> Backups
		{
			get
			{
				return backups;
			}
			set
			{
				backups = value;
			}
		}

		/// <summary>
		/// Public directory-name constants; nothing in this class reads them.
		/// </summary>
		public const string AudioDirectoryName = "Audio";

		public const string ImagesDirectoryName = "Images";

		public const string VideoDirectoryName = "Video";

		public const string AvatarsDirectoryName = "Avatars";

		public const string MMSAttachmentsDirectoryName = "MMS Attachments";

		/// <summary>
		/// The five WelrafenFile lists (OtherFiles, Documents, Video, Audio, Images) share the same
		/// pair of XmlArrayItem attributes, one typed and one naming CloudFile elements, listed in
		/// varying order.
		/// </summary>
		private List<WelrafenFile> otherFiles = new List<WelrafenFile>();

		[XmlArray]
		[XmlArrayItem(typeof(WelrafenFile))]
		[XmlArrayItem(ElementName = "CloudFile")]
		public List<WelrafenFile> OtherFiles
		{
			get
			{
				return otherFiles;
			}
			set
			{
				otherFiles = value;
			}
		}

		private List<WelrafenFile> documents = new List<WelrafenFile>();

		[XmlArray]
		[XmlArrayItem(typeof(WelrafenFile))]
		[XmlArrayItem(ElementName = "CloudFile")]
		public List<WelrafenFile> Documents
		{
			get
			{
				return documents;
			}
			set
			{
				documents = value;
			}
		}

		private List<WelrafenFile> video = new List<WelrafenFile>();

		[XmlArray]
		[XmlArrayItem(ElementName = "CloudFile")]
		[XmlArrayItem(typeof(WelrafenFile))]
		public List<WelrafenFile> Video
		{
			get
			{
				return video;
			}
			set
			{
				video = value;
			}
		}

		private List<WelrafenFile> audio = new List<WelrafenFile>();

		[XmlArray]
		[XmlArrayItem(ElementName = "CloudFile")]
		[XmlArrayItem(typeof(WelrafenFile))]
		public List<WelrafenFile> Audio
		{
			get
			{
				return audio;
			}
			set
			{
				audio = value;
			}
		}

		private List<WelrafenFile> images = new List<WelrafenFile>();

		[XmlArray]
		[XmlArrayItem(typeof(WelrafenFile))]
		[XmlArrayItem(ElementName = "CloudFile")]
		public List<WelrafenFile> Images
		{
			get
			{
				return images;
			}
			set
			{
				images = value;
			}
		}

		private List<PasswordInfo> passwords = new List<PasswordInfo>();

		[XmlArray]
		[XmlArrayItem(typeof(PasswordInfo))]
		public List<PasswordInfo> Passwords
		{
			get
			{
				return passwords;
			}
			set
			{
				passwords = value;
			}
		}

		private List<CloudChatMessage> chatMessages = new List<CloudChatMessage>();

		[XmlArray]
		[XmlArrayItem(typeof(CloudChatMessage))]
		public List<CloudChatMessage> ChatMessages
		{
			get
			{
				return chatMessages;
			}
			set
			{
				chatMessages = value;
			}
		}

		private List<ApplicationInfo> applications = new List<ApplicationInfo>();

		[XmlArray]
		[XmlArrayItem(typeof(ApplicationInfo))]
		public List<ApplicationInfo> Applications
		{
			get
			{
				return applications;
			}
			set
			{
				applications = value;
			}
		}

		private List<BluetoothDevice> bluetoothDevices = new List<BluetoothDevice>();

		[XmlArrayItem(typeof(BluetoothDevice))]
		[XmlArray]
		public List<BluetoothDevice> BluetoothDevices
		{
			get
			{
				return bluetoothDevices;
			}
			set
			{
				bluetoothDevices = value;
			}
		}

		private List<KeychainInfo> keychainInfos = new List<KeychainInfo>();

		[XmlArrayItem(typeof(KeychainInfo))]
		[XmlArray]
		public List<KeychainInfo> KeychainInfos
		{
			get
			{
				return keychainInfos;
			}
			set
			{
				keychainInfos = value;
			}
		}

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to rebuild the object from XML.
		/// </summary>
		public WelrafenImage()
		{
		}

		/// <summary>
		/// A null backup leaves Backups empty; otherwise the list starts with that single entry.
		/// </summary>
		public WelrafenImage(Backup backup)
		{
			if (backup != null)
			{
				Backups.Add(backup);
			}
		}

		/// <summary>
		/// Runs in a fixed order: backups, then the five file lists through VisitAll, then mail,
		/// MMS, chat, notes and keychain entries. Each gets path through its own method.
		/// </summary>
		public void ExportAll(string path)
		{
			VisitAll(delegate(Backup backup)
			{
				backup.AddPathPrefix(path);
			}, delegate(WelrafenFile file)
			{
				// Files for which IsBackedUp returns true are left unchanged; only the rest have
				// path applied.
				if (!file.IsBackedUp())
				{
					file.AppendToFilePath(path);
				}
			});
			// The null-conditional skips a list that a setter has replaced with null instead of
			// throwing.
			MailMessages?.ForEach(delegate(MailMessage message)
			{
				message.RebasePaths(path);
			});
			MMSMessages?.ForEach(delegate(MMSMessage message)
			{
				message.MapAttachmentPaths(path);
			});
			ChatMessages?.ForEach(delegate(CloudChatMessage message)
			{
				message.AppendToAttachmentPath(path);
			});
			Notes?.ForEach(delegate(Note note)
			{
				note.PrependAttachmentPaths(path);
			});
			// Same null guard as the lists above, written as an explicit check.
			if (KeychainInfos != null)
			{
				KeychainInfos.ForEach(delegate(KeychainInfo keychain)
				{
					keychain.AppendPlistPath(path);
				});
			}
		}

		/// <summary>
		/// Mirrors ExportAll in traversal order and skip rule, but calls a different method on each
		/// kind of item: RemovePathPrefix, PrependToFilePath, RebaseAttachmentPaths,
		/// MapAttachmentNames, AttachToAttachmentPath, AppendAttachmentPaths and PrependPlistPath.
		/// </summary>
		public void ExportAllAlt(string path)
		{
			VisitAll(delegate(Backup backup)
			{
				backup.RemovePathPrefix(path);
			}, delegate(WelrafenFile file)
			{
				if (!file.IsBackedUp())
				{
					file.PrependToFilePath(path);
				}
			});
			MailMessages?.ForEach(delegate(MailMessage message)
			{
				message.RebaseAttachmentPaths(path);
			});
			MMSMessages?.ForEach(delegate(MMSMessage message)
			{
				message.MapAttachmentNames(path);
			});
			ChatMessages?.ForEach(delegate(CloudChatMessage message)
			{
				message.AttachToAttachmentPath(path);
			});
			Notes?.ForEach(delegate(Note note)
			{
				note.AppendAttachmentPaths(path);
			});
			if (KeychainInfos != null)
			{
				KeychainInfos.ForEach(delegate(KeychainInfo keychain)
				{
					keychain.PrependPlistPath(path);
				});
			}
		}

		/// <summary>
		/// Calls backupAction once per backup and then fileAction once per file. A null Backups
		/// list or null file list is skipped. If an action adds items to or removes items from the
		/// list being walked, foreach throws InvalidOperationException.
		/// </summary>
		private void VisitAll(Action<Backup> backupAction, Action<WelrafenFile> fileAction)
		{
			if (Backups != null)
			{
				foreach (Backup backup in Backups)
				{
					backupAction(backup);
				}
			}
			// The array holds the list objects current at the time of the call, so files are
			// visited in this list order. For example, two OtherFiles and one Image give three
			// fileAction calls: both OtherFiles first, then the Image.
			List<WelrafenFile>[] fileLists = new List<WelrafenFile>[5]
			{
				OtherFiles,
				Audio,
				Documents,
				Images,
				Video
			};
			foreach (List<WelrafenFile> files in fileLists)
			{
				// A file list whose setter was given null is skipped rather than dereferenced.
				if (files == null)
				{
					continue;
				}
				foreach (WelrafenFile file in files)
				{
					fileAction(file);
				}
			}
		}
	}
}
