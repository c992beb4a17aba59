/*
 * Represents a messenger conversation thread as a row in the ConversationThread table, holding its
 * display name, native id, one-to-one flag and secure flag. Rows are read back through
 * InitializeSpecificByReader and written through the paired field-name and value lists.
 * Conversations are buffered in memory by AddConversation and written out by GetConversations,
 * which stamps each one with this thread's Id and saves it inside the caller's transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.DataModel.Interfaces;

namespace EvidenceCenter.DataModel.IM
{
	/// <summary>
	/// Thread (conversation) that separate a messages list from a data point of view.
	/// </summary>
	public class ConversationThread : ArtifactWithRelatedFiles<ConversationThread>, IConversationThread, IConversationContainer, IProfileItemKeyAbstraction, IOrderedItem, IArtifactRecord2, IRebuildable, IKeyAbstraction
	{
		public const string ConversationTableName = "ConversationThread";

		private const string DisplayNameFieldName = "DisplayName";
		private const string IdFieldName = "NativeId";
		private const string IsOneToOneFieldName = "IsOneToOne";
		private const string IsSecureFieldName = "IsSecure";

		/// <summary>
		/// Holds conversations that have not been saved yet; GetConversations swaps this list out
		/// atomically.
		/// </summary>
		private List<Conversation> _conversations = new List<Conversation>();

		#region Properties

		/// <summary>
		/// Always <see cref="KeyAbstractionType.ConversationThread"/>.
		/// </summary>
		public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.ConversationThread;

		/// <summary>
		/// Specify if Conversation Thread is one to one conversations (i.e. has only 2 participants) or group conversations.
		/// </summary>
		public bool IsOneToOne { get; set; } = true;

	    public bool IsSecure { get; set; }

	    /// <summary>
		/// Thread identifier of native messenger clients.
		/// </summary>
		public string NativeId { get; set; }

		/// <summary>
		/// Conversation display name. Can be composed from participants names (i.e. 'John, Jane, Jim') or others.
		/// <para>If empty when loaded, it is set to <see cref="NativeId"/>.</para>
		/// </summary>
		public string DisplayName { get; set; }

		public bool Blocked { get; set; }

		/// <summary>
		/// Origin program / messenger.
		/// </summary>
		public ContactOrigin Origin { get; set; }
		/// <summary>
		/// Casts the ContactOrigin value directly to ReportLevel by its underlying number.
		/// </summary>
		ReportLevel IConversationContainer.Origin => (ReportLevel)Origin;

		public override string TableName => ConversationTableName;

		public override DbGroup DbGroup => DbGroup.Main;

		#endregion // Properties

		/// <summary>
		/// c-tor for deserialization
		/// </summary>
		[Obsolete("Used only by ORM")]
		public ConversationThread() { }

		/// <summary>
		/// Takes the disk and profile ids from the given profile; Id is not set here.
		/// </summary>
		public ConversationThread(IProfile update, string nativeId, string displayName, bool isOneToOne)
		{
			this.SetDiskId(update.DiskId);
			this.SetProfileId(update.Id);
			DisplayName = displayName;
			NativeId = nativeId;
			IsOneToOne = isOneToOne;
		}

		#region Own implementation - Data serel

		protected override ConversationThread InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
		{
			DisplayName = DataReaderExtensions2.GetString(reader, DisplayNameFieldName);
			NativeId = DataReaderExtensions2.GetString(reader, IdFieldName);
			IsOneToOne = DataReaderExtensions2.GetBool(reader, IsOneToOneFieldName);
			IsSecure = DataReaderExtensions2.GetBool(reader, IsSecureFieldName);

            if (String.IsNullOrEmpty(DisplayName))
                DisplayName = NativeId;

			return base.InitializeSpecificByReader(dbEngine, reader, additionalArg);
		}

		internal void AddConversation(Conversation conv) { _conversations.Add(conv); }

		public IReadOnlyList<IConversation> GetConversations(IDbTransaction tran)
		{
			// Swapping in a fresh list means each buffered conversation is returned and saved at
			// most once. Conversations added after the swap go into the new list and wait for the
			// next call, so a second call with nothing added returns an empty list.
			List<Conversation> convs = Interlocked.Exchange(ref _conversations, new List<Conversation>());
			// When the buffer is null or empty, nothing is written and a new empty list is
			// returned.
			if (convs?.Any() != true)
				return new List<Conversation>();
			// Conversations take whatever Id holds at this point, so the thread's Id needs to be
			// set before this call.
			foreach (Conversation conv in convs)
				conv.ConversationThreadId = Id;
			// Inside the caller's transaction, the conversation rows are inserted first and then
			// their artifact entries are saved under the primary filter.
			ApplicationProfile.SaveGeolocatedItems<Conversation, Conversation>(tran, convs, (transaction, list) =>
				 {
					 MainDbModelHelper.InsertEnumerableInTransaction(transaction, list);
					 ArtifactEntry.SaveAll<Conversation>(AppServices.GetPrimaryFilter(), transaction, list);
				 });

			return convs;
		}

		/// <summary>
		/// Returns the SQL filter for this thread rather than a display text; for Id 7 it is an
		/// equality test of ConversationThreadId against 7.
		/// </summary>
		public string GetTitle()
		{
			return BuildThreadIdFilter(Id);
		}

		/// <summary>
		/// These names must stay in the same order as the values in GetSpecificValuesToStore:
		/// display name, native id, one-to-one, secure.
		/// </summary>
		protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine)
		{
		    return base.GetSpecificFieldsToStore(dbEngine)
                .Concat(new string[]
		            { DisplayNameFieldName, IdFieldName, IsOneToOneFieldName, IsSecureFieldName });
		}

		/// <summary>
		/// Matches the field order of GetSpecificFieldsToStore one for one.
		/// </summary>
		protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine)
		{
		    return base.GetSpecificValuesToStore(dbEngine)
		        .Concat(new object[] {DisplayName, NativeId, IsOneToOne, IsSecure});
		}

		#endregion  // Own implementation - Data serel

		/// <summary>
		/// Queues the write through MainDbModelHelper instead of running it immediately.
		/// </summary>
		public void UpdateMembers(IEnumerable<string> fields, IEnumerable<object> values)
		{
			MainDbModelHelper.QueueInsert(this, fields, values);
		}

		public static string BuildThreadIdFilter(int id)
		{
			return MainDbInstance.SqlExpression.Equal("ConversationThreadId", id, null);
		}


		#region ORM hadling

		/// <summary>
		/// The explicit IOrderedItem members only forward to the existing profile and disk id
		/// accessors.
		/// </summary>
		int IOrderedItem.GetProfileId()
		{
			return this.GetProfileId();
		}

		void IOrderedItem.SetProfileId(int id)
		{
			this.SetProfileId(id);
		}

		int IOrderedItem.GetDiskId()
		{
			return this.GetDiskId();
		}

		void IOrderedItem.SetDiskId(int id)
		{
			this.SetDiskId(id);
		}

		#endregion  // ORM handling
	}
}
