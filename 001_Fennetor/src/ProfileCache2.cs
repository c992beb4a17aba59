/*
 * Caches the contacts and conversation threads found in one profile's SQLite data, then writes
 * them out when disposed. Each Create* method first finds or builds an object with
 * GetOrCreateContact or GetOrCreateThread, turns the optional row into an ArtifactOrigin and
 * registers it. Registering adds the object to a case-insensitive dictionary and, for contacts,
 * may carve the source artifact. Dispose runs only when something was cached: it stores related
 * files for contacts and then threads, collects their conversations and attachments, saves
 * everything through one EvidenceWriter and queues the keys and files for later processing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fennetor.Core.Logging;
using EvidenceCenter.Base;
using EvidenceCenter.Base.ArtifactPathes;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.IM;

public class ProfileCache2 : ProfileSession
{
	private readonly TaskStatusAccumulator taskStatus;

	/// <summary>
	/// Keyed by contact Uin, ignoring case, so "Bob" and "bob" share one entry; the first contact
	/// registered under a key keeps it.
	/// </summary>
	protected Dictionary<string, Contact> contacts = new Dictionary<string, Contact>(StringComparer.InvariantCultureIgnoreCase);

	/// <summary>
	/// Keyed by thread id, ignoring case; filled only through AddThread, never by
	/// GetOrCreateThread.
	/// </summary>
	protected Dictionary<string, ConversationThread> conversationThreads = new Dictionary<string, ConversationThread>(StringComparer.InvariantCultureIgnoreCase);

	public ProfileCache2(ProfileWithOwner profile, TaskStatusAccumulator taskStatus, IBasicLogger logger, IProgressSink settings = null, bool ownsProfile = true)
		: base(profile, logger, settings, ownsProfile)
	{
		this.taskStatus = taskStatus;
	}

	public new ProfileWithOwner Parent()
	{
		return (ProfileWithOwner)ActiveProfile;
	}

	public new IReadOnlyDictionary<string, Contact> Logger()
	{
		return contacts;
	}

	public new TaskStatusAccumulator GetProfile()
	{
		return taskStatus;
	}

	/// <summary>
	/// A null record gives a null origin, so no carving happens. A contact whose Uin matches the
	/// profile owner is also saved onto the profile itself.
	/// </summary>
	private void RegisterContactArtifact(Contact contact, SqliteOriginFactory record, ArtifactSQLiteTable table, string details = "")
	{
		ArtifactOrigin origin = null;
		if (record != null)
		{
			origin = record.CreateOrigin(table, details);
		}
		RegisterArtifact(contact, origin);
		if (IsOwnerId(contact.Uin))
		{
			Parent().SaveContact(contact, origin);
		}
	}

	private void RegisterThreadArtifact(string threadId, ConversationThread thread, SqliteOriginFactory record, ArtifactSQLiteTable table, string details = "")
	{
		ArtifactOrigin origin = null;
		if (record != null)
		{
			origin = record.CreateOrigin(table, details);
		}
		AddThread(threadId, thread, origin);
	}

	public void SaveConversationArtifacts(Conversation conversation, SqliteOriginFactory record, ArtifactSQLiteTable table, string details = "")
	{
		ArtifactOrigin origin = null;
		if (record != null)
		{
			origin = record.CreateOrigin(table, details);
		}
		RegisterArtifact(conversation, origin);
	}

	/// <summary>
	/// Uses the base OwnsProfile member, not the method of that name declared below, to decide
	/// whether the origin points at the profile's own database file.
	/// </summary>
	private void RegisterContact(Contact contact)
	{
		ArtifactOrigin origin = null;
		if (base.OwnsProfile)
		{
			origin = DbFile.CreateProfileArtifactOrigin(Parent());
		}
		RegisterArtifact(contact, origin);
	}

	/// <summary>
	/// When the contact has a positive Id, the first entry holding that Id is removed first. For
	/// example, a contact with Id 5 stored under "alice" and now carrying Uin "alice2" ends up
	/// keyed only by "alice2". Carving runs only when the contact has no stored or unstored
	/// artifact path yet and an origin is known.
	/// </summary>
	public void RegisterArtifact(Contact contact, ArtifactOrigin origin)
	{
		if (contact.Id > 0)
		{
			KeyValuePair<string, Contact> existing = contacts.FirstOrDefault((KeyValuePair<string, Contact> pair) => pair.Value.Id == contact.Id);
			if (!string.IsNullOrEmpty(existing.Key))
			{
				contacts.Remove(existing.Key);
			}
		}
		if (contact.ArtifactPath == null && contact.NotStoredArtifactPath == null && origin != null)
		{
			CarvedArtifacts.ExtractArtifact(contact, origin);
		}
		if (!contacts.ContainsKey(contact.Uin))
		{
			contacts.Add(contact.Uin, contact);
		}
	}

	/// <summary>
	/// The first thread added under an id wins. Any added thread marks the profile as having
	/// threads, which is also set when the id was already present.
	/// </summary>
	private void AddThread(string threadId, ConversationThread thread, ArtifactOrigin origin)
	{
		if (!conversationThreads.ContainsKey(threadId))
		{
			conversationThreads.Add(threadId, thread);
		}
		if (!Parent().HasThreads)
		{
			Parent().HasThreads = true;
		}
	}

	public void RegisterArtifact(Conversation conversation, ArtifactOrigin origin)
	{
		CarvedArtifacts.ExtractArtifact(conversation, origin);
	}

	public Contact CreateContact(SqliteOriginFactory record, ArtifactSQLiteTable table, string name, string displayName, ContactOrigin kind)
	{
		return CreateContactFromArtifact(record, table, name, displayName, string.Empty, string.Empty, string.Empty, kind);
	}

	public Contact CreateContactFromArtifact(SqliteOriginFactory record, ArtifactSQLiteTable table, string name, string field1 = "", string field2 = "", string field3 = "", string field4 = "", ContactOrigin kind = ContactOrigin.Unknown)
	{
		Contact contact = GetOrCreateContact(name, field1, field2, field3, field4, kind);
		RegisterContactArtifact(contact, record, table, "");
		return contact;
	}

	public ConversationThread CreateThread(SqliteOriginFactory record, ArtifactSQLiteTable table, string threadId, string title, ContactOrigin kind = ContactOrigin.Unknown)
	{
		ConversationThread conversationThread = GetOrCreateThread(threadId, title, kind);
		RegisterThreadArtifact(threadId, conversationThread, record, table, "");
		return conversationThread;
	}

	public Contact CreateContactFromOrigin(ArtifactOrigin origin, string name, string field1 = "", string field2 = "", string field3 = "", string field4 = "", ContactOrigin kind = ContactOrigin.Unknown)
	{
		Contact contact = GetOrCreateContact(name, field1, field2, field3, field4, kind);
		RegisterArtifact(contact, origin);
		return contact;
	}

	public Contact CreateContactByName(string name, string field1 = "", string field2 = "", string field3 = "", string field4 = "", ContactOrigin kind = ContactOrigin.Unknown)
	{
		Contact contact = GetOrCreateContact(name, field1, field2, field3, field4, kind);
		RegisterContact(contact);
		return contact;
	}

	public Contact CreateContactSimple(SqliteOriginFactory record, ArtifactSQLiteTable table, string name, ContactOrigin kind)
	{
		return CreateContactFromArtifact(record, table, name, string.Empty, string.Empty, string.Empty, string.Empty, kind);
	}

	private ConversationThread GetOrCreateThread(string threadId, string title, ContactOrigin kind)
	{
		if (!conversationThreads.TryGetValue(threadId, out var value))
		{
			return new ConversationThread(Parent(), threadId, title, true);
		}
		return value;
	}

	/// <summary>
	/// field1 to field3 fill Nick, FirstName and LastName of an existing contact only where those
	/// are blank, so earlier values are never overwritten. field4 is always added as a phone
	/// number. For a new contact the constructor receives field2, field3, field1 in that order. The
	/// result is not added to the cache; callers register it.
	/// </summary>
	private Contact GetOrCreateContact(string name, string field1 = "", string field2 = "", string field3 = "", string field4 = "", ContactOrigin kind = ContactOrigin.Unknown)
	{
		// An empty or null name is looked up under a fixed key from ProfileHelper.TransformText.
		// If that lookup fails too, a "not available" placeholder is returned instead of a named
		// contact.
		Contact contact = string.IsNullOrEmpty(name) ? FindContact(ProfileHelper.TransformText("", 17)) : FindContact(name);
		if (contact == null)
		{
			if (string.IsNullOrEmpty(name))
			{
				return Contact.CreateNotAvailable(Parent(), kind);
			}
			Contact created = new Contact(name, Parent(), field2, field3, field1, kind);
			created.Phone1 = field4;
			return created;
		}
		if (string.IsNullOrEmpty(contact.Nick) && !string.IsNullOrEmpty(field1))
		{
			contact.Nick = field1;
		}
		if (string.IsNullOrEmpty(contact.FirstName) && !string.IsNullOrEmpty(field2))
		{
			contact.FirstName = field2;
		}
		if (string.IsNullOrEmpty(contact.LastName) && !string.IsNullOrEmpty(field3))
		{
			contact.LastName = field3;
		}
		if (!string.IsNullOrEmpty(field4))
		{
			ContactFieldSetter.AddPhone(contact, field4);
		}
		return contact;
	}

	/// <summary>
	/// The owner is matched before the dictionary, so it is found even when it was never
	/// registered.
	/// </summary>
	public Contact FindContact(string id)
	{
		if (id == null)
		{
			return null;
		}
		if (IsOwnerId(id))
		{
			return Parent().ProfileOwner;
		}
		if (contacts.TryGetValue(id, out var value))
		{
			return value;
		}
		return null;
	}

	/// <summary>
	/// Tries three passes in order: exact key or owner, then Nick or DisplayName, then Email or
	/// Phone1. The last two use NameMatcher and take the first match in dictionary order. Blank or
	/// whitespace names return false at once.
	/// </summary>
	public bool TryGetContact(string name, out Contact contact)
	{
		contact = null;
		if (string.IsNullOrWhiteSpace(name))
		{
			return false;
		}
		contact = FindContact(name);
		if (contact != null)
		{
			return true;
		}
		contact = contacts.FirstOrDefault((KeyValuePair<string, Contact> pair) => NameMatcher.AreEqual(pair.Value.Nick, name) || NameMatcher.AreEqual(pair.Value.DisplayName, name)).Value;
		if (contact != null)
		{
			return true;
		}
		contact = contacts.FirstOrDefault((KeyValuePair<string, Contact> pair) => NameMatcher.AreEqual(pair.Value.Email, name) || NameMatcher.AreEqual(pair.Value.Phone1, name)).Value;
		return contact != null;
	}

	/// <summary>
	/// Compares with plain string Equals, which is case-sensitive, unlike the dictionary keys. With
	/// no owner it is always false.
	/// </summary>
	private bool IsOwnerId(string id)
	{
		Contact owner = Parent().ProfileOwner;
		if (owner != null)
		{
			return id.Equals(owner.Uin);
		}
		return false;
	}

	/// <summary>
	/// Saves the record into the profile first, which can change the owner. When the new Title
	/// differs from the previous OwnerUin, the owner is re-keyed under the Title.
	/// </summary>
	public void RegisterArtifact(ItemRecord input, ArtifactOrigin origin = null)
	{
		string oldId = Parent().OwnerUin;
		string newId = input.Title;
		Parent().SaveFromRecord(input, origin);
		if (NameMatcher.AreEqual(newId, oldId))
		{
			return;
		}
		if (contacts.ContainsKey(oldId))
		{
			contacts.Remove(oldId);
		}
		contacts[newId] = Parent().ProfileOwner;
	}

	/// <summary>
	/// The id becomes the record Title, which is the owner's cache key; the name goes into Code.
	/// </summary>
	public void AddRecord(string id, string name)
	{
		ItemRecord input = new ItemRecord();
		input.Title = id;
		input.Code = name;
		RegisterArtifact(input, null);
	}

	/// <summary>
	/// The owner is added to the result when it is not cached under its own Uin, so it gets stored
	/// too. The loaded list is the one Dispose later hands to store.SaveContacts.
	/// </summary>
	public IEnumerable<Contact> LoadContacts(IDbTransaction transaction, List<DbFile> files, List<Contact> loaded, EvidenceWriter store, bool saveFiles = true)
	{
		List<Contact> list = contacts.Values.ToList();
		Contact owner = Parent().ProfileOwner;
		if (owner != null && !contacts.ContainsKey(owner.Uin))
		{
			list.Add(owner);
		}
		SaveRelatedFiles(transaction, list, files, loaded, store, saveFiles);
		return list;
	}

	/// <summary>
	/// Same as the contact overload but for threads, with no owner handling.
	/// </summary>
	public IEnumerable<ConversationThread> LoadContacts(IDbTransaction transaction, List<DbFile> files, List<ConversationThread> loaded, EvidenceWriter store, bool saveFiles = true)
	{
		List<ConversationThread> list = conversationThreads.Values.ToList();
		SaveRelatedFiles(transaction, list, files, loaded, store, saveFiles);
		return list;
	}

	internal static void SaveRelatedFiles<T>(IDbTransaction transaction, List<T> items, List<DbFile> files, List<T> loaded, EvidenceWriter store, bool saveFiles) where T : ArtifactWithRelatedFiles<T>, new()
	{
		ArtifactWithRelatedFiles<T>.StoreRelatedFilesBatch(transaction, files, items, loaded, store, saveFiles);
	}

	/// <summary>
	/// Gathers every container's conversations into the caller's list, then saves attachments only
	/// for those that are IAttachmentHost and appends the resulting files.
	/// </summary>
	public static void SaveConversations(IDbTransaction transaction, IEnumerable<IConversationContainer> containers, List<IConversation> conversations, List<DbFile> files, EvidenceWriter store)
	{
		CollectConversations(transaction, containers, conversations);
		files.AddRange(AttachmentHolder.SaveAll(transaction, conversations.OfType<IAttachmentHost>(), store));
	}

	/// <summary>
	/// True when anything is cached (contacts, threads or not-stored origin files); Dispose skips
	/// all storage when this is false.
	/// </summary>
	public new virtual bool OwnsProfile()
	{
		if (contacts.Any())
		{
			return true;
		}
		if (((Profile)Parent()).HasNotStoredOriginFiles())
		{
			return true;
		}
		return conversationThreads.Any();
	}

	public override void Dispose()
	{
		// With nothing cached there is nothing to write or queue.
		if (!OwnsProfile())
		{
			return;
		}
		List<DbFile> files = new List<DbFile>();
		List<Contact> profileContacts = new List<Contact>();
		List<ConversationThread> threads = new List<ConversationThread>();
		IDatabaseSession session = AppServices.GetPrimaryFilter();
		using (EvidenceWriter store = new EvidenceWriter())
		{
			// Contacts are stored before threads; both calls share the files list, so it
			// accumulates every related file.
			session.RunWithTransaction(ApplyTransaction);
			List<Contact> loadedContacts = new List<Contact>();
			profileContacts.AddRange(session.QueryWithTransaction((IDbTransaction transaction) => LoadContacts(transaction, files, loadedContacts, store, true)));
			List<ConversationThread> loadedThreads = new List<ConversationThread>();
			threads.AddRange(session.QueryWithTransaction((IDbTransaction transaction) => LoadContacts(transaction, files, loadedThreads, store, true)));
			List<IConversation> conversations = new List<IConversation>();
			// Threads take precedence as conversation sources. Contacts are used only when no
			// thread was cached, so each conversation is collected from a single kind of
			// container.
			if (threads.Any())
			{
				session.RunWithTransaction(delegate(IDbTransaction transaction)
				{
					SaveConversations(transaction, threads, conversations, files, store);
				});
			}
			else
			{
				session.RunWithTransaction(delegate(IDbTransaction transaction)
				{
					SaveConversations(transaction, profileContacts, conversations, files, store);
				});
			}
			// These writes and queue calls run inside the using block, so they happen before the
			// EvidenceWriter is disposed.
			store.SaveContacts(loadedContacts);
			store.SaveConversations(conversations);
			store.SaveConversationThreads(loadedThreads);
			ProfileWorkQueue.EnqueueKeys((IEnumerable<IProfileItemKeyAbstraction>)loadedContacts);
			ProfileWorkQueue.EnqueueKeys((IEnumerable<IProfileItemKeyAbstraction>)conversations);
			ProfileWorkQueue.EnqueueKeys((IEnumerable<IProfileItemKeyAbstraction>)loadedThreads);
		}
		// Runs after the writer is disposed, on the stored contacts; the accumulated files are
		// queued last.
		ConversationData.LoadConversations(profileContacts);
		PostProcessing.EnqueueFiles(files);
	}

	private static void CollectConversations(IDbTransaction transaction, IEnumerable<IConversationContainer> containers, List<IConversation> conversations)
	{
		foreach (IConversationContainer container in containers)
		{
			conversations.AddRange(container.GetConversations(transaction));
		}
	}
}
