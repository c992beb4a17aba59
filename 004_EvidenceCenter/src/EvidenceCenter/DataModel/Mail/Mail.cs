/*
 * Represents one stored e-mail artifact: header fields, three body formats and an attached-file
 * store, all persisted as one row of the Mail table. A row is written from the parallel name and
 * value lists built by GetSpecificFieldsToStore and GetSpecificValuesToStore, and read back by
 * InitializeSpecificByReader. Body text is loaded lazily, either from the stored preview or from a
 * separate lookup when the long flag is set. Attachments are queued by CreateAttachment and turned
 * into files and saved only when LoadAttachments is called with a folder and transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Entities;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel.Mail
{
	public class Mail : ArtifactModelBase<Mail>, IMail, IMailClientProvider, IKeyAbstraction, ArtifactBase2, IContactExtras, IContactConnection, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IRelationSource, IMailTextSource, IAttachmentHost, IComparable<Mail>
	{
		public const string HtmlTextColumn = "HtmlText";

		public const string PlainTextColumn = "PlainText";

		public const string RtfTextColumn = "RtfText";

		public const string UtcTimeColumn = "UtcTime";

		public const string TimeColumn = "Time";

		public const string MailLabel = "Mail";

		public const string SendToAddressColumn = "SendToAddress";

		public const string SenderColumn = "Sender";

		public const string DisposableEmailColumn = "DisposableEmail";

		public const string ImportanceColumn = "Importance";

		public const string ContactIdColumn = "ContactId";

		public const string MailFolderIdColumn = "MailFolderId";

		private readonly AttachmentStore attachments;

		private IMailFolder mailFolder;

		private string plainText;

		private string rtfText;

		private string htmlText;

		public int MailFolderId { get; set; }

		public MailFolder2 NotStoredMailFolder { get; set; }

		public string Subject { get; set; }

		public DateTime? SenderDate { get; set; }

		public string OutlookSenderAddress { get; set; }

		public string OutlookRecipientName { get; set; }

		public string Sender { get; set; }

		public string Topic { get; set; }

		public string Receiver { get; set; }

		public ScanFlags DisposableEmail { get; set; }

		public string EMailHeader { get; set; }

		public string BccAddress { get; set; }

		public string CcAddress { get; set; }

		public string SendToAddress { get; set; }

		public DateTime? UtcDateTime { get; set; }

		public DateTime? LocalDateTime { get; set; }

		public int MessageSize { get; set; }

		public string ReturnPath { get; set; }

		public bool ReadReceipt { get; set; }

		public int Priority { get; set; }

		public int OriginalSensivity { get; set; }

		public int Sensivity { get; set; }

		public ImportanceLevel ImportanceLevel { get; set; }

		public bool HasRtfText { get; set; }

		public bool HasHtmlText { get; set; }

		public bool IsRtfTextLong { get; set; }

		public bool IsHtmlTextLong { get; set; }

		public bool IsPlainTextLong { get; set; }

		public string RtfTextPreview { get; set; }

		public string HtmlTextPreview { get; set; }

		public string PlainTextPreview { get; set; }

		public int ConversationThreadId { get; }

		/// <summary>
		/// Forwards to ContactId, so the container of a mail is its contact.
		/// </summary>
		public int ContainerId => ContactId;

		public int ContactId { get; set; }

		/// <summary> Set of objects that created while filling this object from data reader, but not saved into db yet </summary>
		public IContact NotPersistentContact { get; set; }

		/// <summary> List of new participants of mail (not saved into db yet) </summary>
		public IList<Contact> NotPersistentParticipants { get; }= new List<Contact>();

		public List<IIndexCounters> NotStoredEdges { get; }= new List<IIndexCounters>();

		private string MainBodyEncodingName { get; set; }

		public int? Duration
		{
			get
			{
				// Always null; a mail has no duration.
				return null;
			}
		}

		/// <summary>
		/// A mail without a UTC time reports DateTime.MaxValue instead of null.
		/// </summary>
		public DateTime TimeUtc => UtcDateTime ?? DateTime.MaxValue;

		/// <summary>
		/// Casts the folder to IMailClientProvider, so the folder type must implement it; reading
		/// this may trigger the lazy folder lookup below.
		/// </summary>
		public MailClientType MailClientType => ((IMailClientProvider)MailFolder).MailClientType;

		public AttachmentHolder AttachsContainer => attachments;

		public bool HasAttachment => attachments.HasAttachments;

		public int AttachmentCount => attachments.Count;

		public IReadOnlyList<IDbFile> Attachs => attachments.Attachments;

		public string AttachmentFileName => attachments.Names;

		public bool HasRelatedObjects => attachments.HasAnyAttachments;

		public IEnumerable<IKeyAbstraction> RelatedObjects => attachments.AsKeys;

		public long AttachmentSize => attachments.GetSize();

		public IEnumerable<DbFile> NotStoredAttachments => attachments.AttachmentFiles;

		public IMailFolder MailFolder
		{
			get
			{
				// Looks the folder up by MailFolderId on first use and caches it; a null lookup
				// result is retried on every get.
				if (mailFolder == null)
				{
					mailFolder = AppServices.GetMediaFilter().ModelHelper.FindById<MailFolder2>(MailFolderId, null);
				}
				return mailFolder;
			}
			set
			{
				// The value must not be null because its Id is read to keep MailFolderId in step
				// with the cached folder.
				mailFolder = value;
				MailFolderId = mailFolder.Id;
			}
		}

		public string PlainText
		{
			get
			{
				// IsNullOrEmpty means an explicitly set empty string is also replaced on the next
				// get, by the stored long text when IsPlainTextLong is set, otherwise by
				// PlainTextPreview.
				if (string.IsNullOrEmpty(plainText))
				{
					plainText = IsPlainTextLong ? LoadStoredText("PlainText") : PlainTextPreview;
				}
				return plainText;
			}
			set
			{
				plainText = value;
			}
		}

		public string HtmlText
		{
			get
			{
				if (string.IsNullOrEmpty(htmlText))
				{
					htmlText = IsHtmlTextLong ? LoadStoredText("HtmlText") : HtmlTextPreview;
				}
				return htmlText;
			}
			set
			{
				htmlText = value;
			}
		}

		public string RtfText
		{
			get
			{
				if (string.IsNullOrEmpty(rtfText))
				{
					rtfText = IsRtfTextLong ? LoadStoredText("RtfText") : RtfTextPreview;
				}
				return rtfText;
			}
			set
			{
				rtfText = value;
			}
		}

		public Encoding MainBodyEncoding
		{
			get
			{
				// Only the encoding's web name is stored, so the getter rebuilds the Encoding each
				// time; with no stored name it falls back to a new UTF8Encoding.
				if (!string.IsNullOrEmpty(MainBodyEncodingName))
				{
					return Encoding.GetEncoding(MainBodyEncodingName);
				}
				return new UTF8Encoding();
			}
			set
			{
				// The value must not be null, since its WebName is read.
				MainBodyEncodingName = value.WebName;
			}
		}

		public override string TableName => "Mail";

		public override DbGroup DbGroup => DbGroup.Mail;

		public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.Mail;

		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			// Names here and values in GetSpecificValuesToStore are paired by position, so both
			// arrays must keep the same 33 entries in the same order; attachment columns,
			// including AttachmentSize, are appended last on both sides.
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[33]
			{
				"MailFolderId",
				"ReturnPath",
				"PlainTextPreview",
				"IsPlainTextLong",
				"RtfTextPreview",
				"IsRtfTextLong",
				"HasRtfText",
				"HtmlTextPreview",
				"IsHtmlTextLong",
				"HasHtmlText",
				"UtcTime",
				"MessageSize",
				"SendToAddress",
				"CcAddress",
				"BccAddress",
				"EMailHeader",
				"Receiver",
				"Topic",
				"Sender",
				"OutlookRecipientName",
				"OutlookSenderAddress",
				"SenderDate",
				"Subject",
				"ReadReceipt",
				"Priority",
				"Importance",
				"MainBodyEncodingName",
				"DisposableEmail",
				"ContactId",
				"Time",
				"PlainText",
				"RtfText",
				"HtmlText"
			}).Concat(attachments.GetColumnNames);
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			// Several values map to differently named columns: UtcDateTime to UtcTime,
			// ImportanceLevel to Importance and LocalDateTime to Time. Reading the three body
			// properties here goes through their lazy getters, so a long body can trigger a
			// stored-text lookup during save.
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[33]
			{
				MailFolderId,
				ReturnPath,
				PlainTextPreview,
				IsPlainTextLong,
				RtfTextPreview,
				IsRtfTextLong,
				HasRtfText,
				HtmlTextPreview,
				IsHtmlTextLong,
				HasHtmlText,
				UtcDateTime,
				MessageSize,
				SendToAddress,
				CcAddress,
				BccAddress,
				EMailHeader,
				Receiver,
				Topic,
				Sender,
				OutlookRecipientName,
				OutlookSenderAddress,
				SenderDate,
				Subject,
				ReadReceipt,
				Priority,
				ImportanceLevel,
				MainBodyEncodingName,
				DisposableEmail,
				ContactId,
				LocalDateTime,
				PlainText,
				RtfText,
				HtmlText
			}).Concat(attachments.GetColumnValues);
		}

		/// <summary> for ORM only </summary>
		[Obsolete("Used only by ORM")]
		public Mail()
		{
			// The ORM constructor sets no profile or disk; both come from the reader and base
			// initialisation later.
			ImportanceLevel = ImportanceLevel.Normal;
			attachments = new AttachmentStore(this);
		}

		[Obsolete("Use MailFabric.CreateMail instead")]
		public Mail(IMailProfile profile, DateTime? utcDateTime, string subject, string sender, string sendToAddress, string receiver = "", string ccAddress = "", string bccAddress = "", DateTime? localDate = null)
		{
			// The profile must not be null; its DiskId is copied onto this mail.
			base.Profile = profile;
			this.SetDiskId(profile.DiskId);
			// Only the subject is cleaned of control characters; the addresses and receiver are
			// stored as given, with empty strings as the optional defaults.
			Subject = RemoveControlChars(subject);
			Sender = sender;
			UtcDateTime = utcDateTime;
			SendToAddress = sendToAddress;
			Receiver = receiver;
			CcAddress = ccAddress;
			BccAddress = bccAddress;
			LocalDateTime = localDate;
			ImportanceLevel = ImportanceLevel.Normal;
			attachments = new AttachmentStore(this);
		}

		protected override Mail InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			// The folder passed by the caller is cached directly; if additionalArg is not an
			// IMailFolder the cache becomes null and MailFolder falls back to the lookup by
			// MailFolderId.
			mailFolder = (additionalArg as IMailFolder);
			MailFolderId = DataReaderExtensions2.GetInt(reader, "MailFolderId");
			ReturnPath = DataReaderExtensions2.GetString(reader, "ReturnPath");
			PlainTextPreview = DataReaderExtensions2.GetString(reader, "PlainTextPreview");
			IsPlainTextLong = DataReaderExtensions2.GetBool(reader, "IsPlainTextLong");
			RtfTextPreview = DataReaderExtensions2.GetString(reader, "RtfTextPreview");
			IsRtfTextLong = DataReaderExtensions2.GetBool(reader, "IsRtfTextLong");
			HasRtfText = DataReaderExtensions2.GetBool(reader, "HasRtfText");
			HtmlTextPreview = DataReaderExtensions2.GetString(reader, "HtmlTextPreview");
			IsHtmlTextLong = DataReaderExtensions2.GetBool(reader, "IsHtmlTextLong");
			HasHtmlText = DataReaderExtensions2.GetBool(reader, "HasHtmlText");
			UtcDateTime = DataReaderExtensions2.GetDateTime(reader, "UtcTime");
			LocalDateTime = DataReaderExtensions2.GetDateTime(reader, "Time");
			MessageSize = DataReaderExtensions2.GetInt(reader, "MessageSize");
			SendToAddress = DataReaderExtensions2.GetString(reader, "SendToAddress");
			CcAddress = DataReaderExtensions2.GetString(reader, "CcAddress");
			BccAddress = DataReaderExtensions2.GetString(reader, "BccAddress");
			EMailHeader = DataReaderExtensions2.GetString(reader, "EMailHeader");
			Receiver = DataReaderExtensions2.GetString(reader, "Receiver");
			Topic = DataReaderExtensions2.GetString(reader, "Topic");
			Sender = DataReaderExtensions2.GetString(reader, "Sender");
			OutlookRecipientName = DataReaderExtensions2.GetString(reader, "OutlookRecipientName");
			OutlookSenderAddress = DataReaderExtensions2.GetString(reader, "OutlookSenderAddress");
			// SenderDate is read with the nullable reader helper, while UtcTime and Time use
			// GetDateTime.
			SenderDate = DataReaderExtensions2.GetNullableDateTime(reader, "SenderDate");
			Subject = DataReaderExtensions2.GetString(reader, "Subject");
			ReadReceipt = DataReaderExtensions2.GetBool(reader, "ReadReceipt");
			Priority = DataReaderExtensions2.GetInt(reader, "Priority");
			ImportanceLevel = (ImportanceLevel)DataReaderExtensions2.GetInt(reader, "Importance");
			MainBodyEncodingName = DataReaderExtensions2.GetString(reader, "MainBodyEncodingName");
			DisposableEmail = (ScanFlags)DataReaderExtensions2.GetInt(reader, "DisposableEmail");
			ContactId = DataReaderExtensions2.GetInt(reader, "ContactId");
			// The attachment store reads its own columns, including AttachmentSize, before the
			// base class finishes initialisation.
			attachments.LoadFromReader(reader);
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		public void SetSource(IIndexCounters edge)
		{
			// Edges are only collected here; nothing in this class persists them.
			NotStoredEdges.Add(edge);
		}

		public void AttachFile(DbFile file)
		{
			attachments.AddAttachment(file);
		}

		[Obsolete]
		public DbFile LoadAttachment(Attachment attachment)
		{
			// The store only queues the attachment and always returns null; the file is created
			// later by LoadAttachments.
			return attachments.CreateAttachment(attachment);
		}

		public IList<DbFile> LoadAttachments(IDbTransaction transaction, IMailFolder folder)
		{
			// Caches the given folder so later MailFolder reads skip the lookup.
			mailFolder = folder;
			return attachments.LoadAttachments(transaction, folder);
		}

		public int CompareTo(Mail other)
		{
			return MailComparers.CompareByDateDescending(this, other);
		}

		private string LoadStoredText(string columnName)
		{
			// Fetches the full text of the named column for this mail's Id, used when only a
			// truncated preview is kept in the row.
			return StringTruncation.LookupItem<Mail>(AppServices.GetMediaFilter(), Id, columnName);
		}

		public static SortKey[] BuildRelationKeys(SortKey key)
		{
			// Builds relation sort keys over the UtcTime and Time columns plus a MailFolderId key.
			return SortKey.FromNames(key, new string[2]
			{
				"UtcTime",
				"Time"
			}, new SortKey(Guid.Empty, "MailFolderId", true));
		}

		private static string RemoveControlChars(string value)
		{
			// Null input yields an empty string. Example: "a\tb" removes the tab at index 1, the
			// i-- and i++ cancel so index 1 is checked again and finds 'b', giving "ab".
			string text = value ?? string.Empty;
			if (value != null)
			{
				int i = 0;
				while (i < text.Length)
				{
					if (char.IsControl(text, i))
					{
						text = text.Remove(i, 1);
						i--;
					}
					i++;
				}
			}
			return text;
		}

		int IOrderedItem.GetProfileId()
		{
			// Explicit interface members cannot be reached through this, so the call binds to the
			// non-interface GetProfileId rather than recursing; the same holds for the three
			// members below.
			return this.GetProfileId();
		}

		void IOrderedItem.SetProfileId(int value)
		{
			this.SetProfileId(value);
		}

		int IOrderedItem.GetDiskId()
		{
			return this.GetDiskId();
		}

		void IOrderedItem.SetDiskId(int value)
		{
			this.SetDiskId(value);
		}

		int IAttachmentHost.DiskId => this.GetDiskId();

		int IAttachmentHost.ProfileId => this.GetProfileId();

		/// <summary>
		/// Holds a mail's attachment files, links each file back through its MailId and tracks a
		/// total attachment size that is stored in its own AttachmentSize column.
		/// </summary>
		private class AttachmentStore : ArtifactAttachments<Mail>
		{
			private const string AttachmentSizeColumn = "AttachmentSize";

			private long size;

			/// <summary>
			/// Attachments queued by CreateAttachment until TakePendingAttachments swaps the list
			/// out.
			/// </summary>
			private List<Attachment> pendingAttachments = new List<Attachment>();

			public AttachmentStore(Mail mail)
				: base(mail, "MailId", delegate(DbFile file, int mailId)
				{
					// Called by the base store to stamp each file with the owning mail's id.
					file.MailId = mailId;
				}, Fennetor.Core.DataModel.ArtifactFileMode.DeltaFormat)
			{
			}

			public long GetSize()
			{
				return size;
			}

			private void SetSize(long value)
			{
				size = value;
			}

			[Obsolete]
			public override DbFile CreateAttachment(Attachment attachment)
			{
				if (attachment != null)
				{
					pendingAttachments.Add(attachment);
				}
				return null;
			}

			public IList<DbFile> LoadAttachments(IDbTransaction transaction, IMailFolder folder)
			{
				// Pending attachments are turned into files before saving, so the save includes
				// them.
				IList<DbFile> result = TakePendingAttachments(folder);
				SaveAttachments(transaction);
				return result;
			}

			private IList<DbFile> TakePendingAttachments(IMailFolder folder)
			{
				// Interlocked.Exchange hands the current queue to this call and leaves a fresh
				// empty list, so attachments queued meanwhile wait for the next call instead of
				// being lost or imported twice.
				IReadOnlyList<Attachment> fileCache = Interlocked.Exchange(ref pendingAttachments, new List<Attachment>());
				ImportAttachments(fileCache, folder);
				return DrainAttachments();
			}

			private void ImportAttachments(IReadOnlyCollection<Attachment> pending, IMailFolder folder)
			{
				// Returning early on an empty queue means the folder is not touched and its
				// profile is not resolved.
				if (pending.Count == 0)
				{
					return;
				}
				// The profile is resolved once per batch and used to create every file.
				IMailProfile profile = folder.MailProfile();
				using IEnumerator<Attachment> enumerator = pending.GetEnumerator();
				while (enumerator.MoveNext())
				{
					Attachment current = enumerator.Current;
					SetSize(GetSize() + current.Flags);
					AddAttachment(FileTypeResolver.CreateArtifactFile(profile, current));
				}
			}

			protected override void SaveAttachments(IDbTransaction transaction)
			{
				// Saves through the same column names and values that the mail row uses, including
				// AttachmentSize.
				SaveWith(AppServices.GetMediaFilter(), transaction, GetColumnNames, GetColumnValues);
			}

			public override void LoadFromReader(IDataReader reader)
			{
				base.LoadFromReader(reader);
				// The size is read as an int, so a stored total beyond int range does not
				// round-trip.
				SetSize(DataReaderExtensions2.GetInt(reader, "AttachmentSize"));
			}

			public override IEnumerable<string> GetColumnNames => base.GetColumnNames.Concat(new string[1]
				{
					"AttachmentSize"
				});

			public override IEnumerable<object> GetColumnValues => base.GetColumnValues.Concat(new object[1]
				{
					GetSize()
				});
		}
	}
}
