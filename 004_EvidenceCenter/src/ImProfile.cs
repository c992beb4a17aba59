/*
 * Represents an instant-messenger profile whose messenger kind is stored in the inherited client
 * type id. Public constructors feed a private constructor that sets the messenger type after the
 * base constructor runs. Contacts are loaded on demand by profile id. WhatsApp desktop profiles
 * accept either a file or a folder as their path. A nested helper removes a profile's files,
 * conversations, contacts and geolocation rows inside one caller-supplied transaction.
 */
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Analyzers.Messenger;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

public partial class ImProfile : ProfileWithOwner, IProfileRecord, IImProfile, IProfile
{
	/// <summary>
	/// Carved profiles keep their encoding fixed; only non-carved ones allow it to be changed.
	/// </summary>
	public override bool CanSetEncoding => !IsCarved;

	public override HistoryType HistoryType => HistoryType.DeletedItems;

	public override int ProfileTypeId => 1;

	/// <summary>
	/// Each read runs a new query for contacts whose ProfileId equals this profile's Id and builds
	/// a new list from the results.
	/// </summary>
	public IReadOnlyList<IContact> Contacts => AppServices.GetPrimaryFilter().ModelHelper.EnumerateByQuery<Contact>(Profile.SqlExpression.Equal("ProfileId", Id, null), this, null).ToList();

	public ImProfile()
	{
	}

	/// <summary>
	/// Search strategy is null and samHash is empty; the type id and carved flag are applied after
	/// the chained constructors finish.
	/// </summary>
	public ImProfile(MessengerType messengerType, string path, int typeId, int clientType, bool isCarved = false)
		: this(messengerType, (IProfileSearchStrategy)null, string.Empty, path, clientType)
	{
		DataTypeInfoId = typeId;
		IsCarved = isCarved;
	}

	public ImProfile(MessengerType messengerType, string path, int typeId, int clientType, string userId, string userName, string accountName)
		: this(messengerType, (IProfileSearchStrategy)null, string.Empty, path, clientType, userId, userName, accountName)
	{
		DataTypeInfoId = typeId;
	}

	/// <summary>
	/// The path is also passed as the user id, with empty user and account names.
	/// </summary>
	public ImProfile(MessengerType messengerType, IProfileSearchStrategy options, string samHash, string path, int clientType = 0)
		: this(messengerType, options, samHash, path, clientType, path, string.Empty, "")
	{
	}

	public ImProfile(MessengerType messengerType, IProfileSearchStrategy options, string samHash, string path, string userId, string userName, int clientType)
		: this(messengerType, options, samHash, path, clientType, userId, userName, "")
	{
	}

	public ImProfile(MessengerType messengerType, IProfileSearchStrategy options, string samHash, string path, string userId, string userName, string accountName, int clientType)
		: this(messengerType, options, samHash, path, clientType, userId, userName, accountName)
	{
	}

	private ImProfile(MessengerType messengerType, IProfileSearchStrategy options, string samHash, string path, int clientType, string userId, string userName, string accountName = "")
		: base(options, samHash, path, clientType, userId, userName, accountName)
	{
		MessengerType = messengerType;
	}

	protected ImProfile(IProfileSearchStrategy options, string samHash, string path)
		: base(options, samHash, path)
	{
	}

	public IContact Owner => ProfileOwner;

	/// <summary>
	/// Backed by ClientTypeId through an integer cast, so setting one changes the other.
	/// </summary>
	public MessengerType MessengerType
	{
		get
		{
			return (MessengerType)ClientTypeId;
		}
		set
		{
			ClientTypeId = (int)value;
		}
	}

	public override void DeleteAllData(IProgressSink taskProgressHolder)
	{
		DeleteProfileData(taskProgressHolder);
	}

	public override bool ExistsOnDisk()
	{
		if (MessengerType != MessengerType.WhatsappPC)
		{
			return base.ExistsOnDisk();
		}
		// For WhatsApp desktop, an existing file or an existing directory at the path both count
		// as present.
		string path = Path;
		if (File.Exists(path))
		{
			return true;
		}
		return Directory.Exists(path);
	}

	public override Profile CreateInstance()
	{
		IContact owner = Owner;
		// Owner identifiers are read through null-conditional calls, so a missing owner yields
		// null ids. CopyPropertiesTo then copies this profile's properties onto the new instance.
		return CopyPropertiesTo<ImProfile>(new ImProfile(MessengerType, GetAnalyzerOptions(), Path, DisplayName, GetDiskId(), ((IContactIdentifiers)owner)?.GetUserOSId(), ((IContactIdentifiers)owner)?.GetUserName(), ((IContactIdentifiers)owner)?.GetAccountName()));
	}

	int IProfile.DiskId => GetDiskId();

	private sealed class RelatedRecordWriter
	{
		public SqlRepository writer;

		public SqlExpressionBuilder SqlClause;

		public string conversationId;

		public string contactId;

		public ImProfile profile;

		public string contactKey;

		/// <summary>
		/// All six fields must be set first. DbFile rows are deleted by conversation and by contact
		/// key before the conversation, contact and geolocation rows, all within the given
		/// transaction.
		/// </summary>
		internal void WriteRecords(IDbTransaction transaction)
		{
			writer.DeleteWhere(transaction, "DbFile", SqlClause.In("ConversationId", conversationId));
			writer.DeleteWhere(transaction, "DbFile", SqlClause.In("ContactId", contactId));
			writer.DeleteByKeysInTransaction(transaction, "Conversation", "ProfileId", new ImProfile[] { profile });
			writer.DeleteWhere(transaction, "Contact", contactKey);
			writer.DeleteByKeysInTransaction(transaction, "GeolocationData", "ProfileId", new ImProfile[] { profile });
		}
	}
}
