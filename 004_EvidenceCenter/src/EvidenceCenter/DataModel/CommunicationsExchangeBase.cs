/*
 * Stores call and message records in one shared "Conversation" table for subclasses that differ
 * only by artifact type. Values are written as parallel lists of column names and values, and read
 * back column by column from a data reader. ModelSliceCriterion keeps each subclass to rows whose
 * ArtifactTypeId is one of its own ModelSpecificTypes. The edge id is written and read like the
 * other columns, but it can only be set through SetSource, and no property exposes it.
 */
using EvidenceCenter.Base;
using EvidenceCenter.Base.Entities;
using EvidenceCenter.Database;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvidenceCenter.DataModel
{
	public abstract class CommunicationsExchangeBase<T> : ArtifactModelBase<T>, IContactConnectionWithDirection, IContactConnection, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction, IRelationSource, CallRecord where T : CommunicationsExchangeBase<T>, new()
	{
		public const string ConversationLabel = "Conversation";

		public const string DurationColumn = "Duration";

		public const string UtcTimeColumn = "UtcTime";

		public const string TimeColumn = "Time";

		public const string ToUinColumn = "ToUin";

		public const string IsSentColumn = "IsSent";

		public const string FromUinColumn = "FromUin";

		public const string ContactIdColumn = "ContactId";

		public const string ConversationThreadIdColumn = "ConversationThreadId";

		public const string DeliveryStatusColumn = "DeliveryStatus";

		public const string ArtifactTypeIdColumn = "ArtifactTypeId";

		private const string EdgeIdColumn = "EdgeId";

		private int edgeId;

		private int contactId;

		private string fromUin;

		/// <summary>
		/// Each subclass lists its artifact types here, and ModelSliceCriterion builds an IN-list
		/// filter from them.
		/// </summary>
		protected abstract IEnumerable<ContentFormat> ModelSpecificTypes { get; }

		public int ContactId
		{
			get
			{
				return contactId;
			}
			set
			{
				contactId = value;
			}
		}

		public string FromUin
		{
			get
			{
				return fromUin;
			}
			set
			{
				fromUin = value;
			}
		}

		private string toUin;

		public string ToUin
		{
			get
			{
				return toUin;
			}
			set
			{
				toUin = value;
			}
		}

		private DateTime timeUtc;

		public DateTime TimeUtc
		{
			get
			{
				return timeUtc;
			}
			set
			{
				timeUtc = value;
			}
		}

		private IsSentType isSent;

		public IsSentType IsSent
		{
			get
			{
				return isSent;
			}
			set
			{
				isSent = value;
			}
		}

		/// <summary>
		/// Held only in memory: neither this contact nor auxiliaryText is among the stored columns.
		/// </summary>
		private IContact notPersistentContact;

		[NonSerialized]
		internal string auxiliaryText;

		public IContact NotPersistentContact
		{
			get
			{
				return notPersistentContact;
			}
			set
			{
				notPersistentContact = value;
			}
		}

		private FileRole deliveryStatus;

		public FileRole DeliveryStatus
		{
			get
			{
				return deliveryStatus;
			}
			set
			{
				deliveryStatus = value;
			}
		}

		private ContentFormat artifactType;

		public ContentFormat ArtifactType
		{
			get
			{
				return artifactType;
			}
			set
			{
				artifactType = value;
			}
		}

		private int conversationThreadId;

		public int ConversationThreadId
		{
			get
			{
				return conversationThreadId;
			}
			set
			{
				conversationThreadId = value;
			}
		}

		private int? duration;

		public virtual int? Duration
		{
			get
			{
				return duration;
			}
			set
			{
				duration = value;
			}
		}

		/// <summary>
		/// A negative thread id falls back to the contact id: thread -1 and contact 42 give 42,
		/// while thread 0 gives 0 because zero is not negative.
		/// </summary>
		public int ContainerId
		{
			get
			{
				if (ConversationThreadId < 0)
				{
					return ContactId;
				}
				return ConversationThreadId;
			}
		}

		public sealed override string TableName => "Conversation";

		public sealed override DbGroup DbGroup => DbGroup.Main;

		public sealed override string ModelSliceCriterion => AppServices.GetPrimaryFilter().SqlExpression.InList("ArtifactTypeId", ModelSpecificTypes);

		/// <summary>
		/// The names here match the values in GetSpecificValuesToStore by position, so an insert,
		/// removal or reorder in one list must be made in the other as well.
		/// </summary>
		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
			return base.GetSpecificFieldsToStore(dbEngine).Concat(new string[10]
			{
				"ContactId",
				"UtcTime",
				"Duration",
				"FromUin",
				"ToUin",
				"EdgeId",
				"IsSent",
				"ArtifactTypeId",
				"DeliveryStatus",
				"ConversationThreadId"
			});
		}

		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
			return base.GetSpecificValuesToStore(dbEngine).Concat(new object[10]
			{
				ContactId,
				TimeUtc,
				Duration,
				FromUin,
				ToUin,
				edgeId,
				IsSent,
				ArtifactType,
				DeliveryStatus,
				ConversationThreadId
			});
		}

		[Obsolete("Used only by ORM")]
		protected CommunicationsExchangeBase()
		{
		}

		/// <summary>
		/// The disk id is copied from the profile, so profile must not be null.
		/// </summary>
		protected CommunicationsExchangeBase(IProfile profile, ContentFormat type)
		{
			base.Profile = profile;
			this.SetDiskId(profile.DiskId);
			ArtifactType = type;
		}

		/// <summary>
		/// Enum columns are stored as integers and cast back. ArtifactTypeId is narrowed to a byte
		/// before it is cast to ContentFormat. The base class is called only after these fields are
		/// set.
		/// </summary>
		protected override T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			ContactId = DataReaderExtensions2.GetInt(reader, "ContactId");
			TimeUtc = DataReaderExtensions2.GetDateTime(reader, "UtcTime");
			Duration = DataReaderExtensions2.GetNullableInt(reader, "Duration");
			edgeId = DataReaderExtensions2.GetInt(reader, "EdgeId");
			FromUin = DataReaderExtensions2.GetString(reader, "FromUin");
			ToUin = DataReaderExtensions2.GetString(reader, "ToUin");
			IsSent = (IsSentType)DataReaderExtensions2.GetInt(reader, "IsSent");
			DeliveryStatus = (FileRole)DataReaderExtensions2.GetInt(reader, "DeliveryStatus");
			ArtifactType = (ContentFormat)(byte)DataReaderExtensions2.GetInt(reader, "ArtifactTypeId");
			ConversationThreadId = DataReaderExtensions2.GetInt(reader, "ConversationThreadId");
			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		/// <summary>
		/// This is the only place edgeId is assigned outside of reading from the database.
		/// </summary>
		public void SetSource(IIndexCounters source)
		{
			edgeId = source.Id;
		}

		/// <summary>
		/// Builds sort keys on the UtcTime column from the given key.
		/// </summary>
		public static SortKey[] ProjectUtcTime(SortKey key)
		{
			return SortKey.FromNames(key, new string[1]
			{
				"UtcTime"
			}, null);
		}

		/// <summary>
		/// These explicit members forward to the GetProfileId, SetProfileId, GetDiskId and
		/// SetDiskId members reached through this. An explicit interface member cannot be called
		/// through this without a cast, so these calls do not recurse.
		/// </summary>
		int IOrderedItem.GetProfileId()
		{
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
	}
}
