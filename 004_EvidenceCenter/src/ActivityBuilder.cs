/*
 * Builds communication statistics from artifacts such as conversations, mail, calls, voice mail
 * and SMS, turning each one into a directed link from one contact to another. ProcessAll sends
 * every artifact through NotPersistContactConnection, which picks the sender and receiver by
 * runtime type and direction; artifacts of any other type add nothing. Each link updates a
 * per-contact entry in directs and a per-pair entry in dirts, and these two dictionaries are the
 * builder's only accumulated state. Contacts are read from a cache that the constructor seeds, and
 * any missing ones are loaded from PrimaryFilter. SaveToDatabase should come after processing,
 * because it inserts both collections as they stand at that moment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.Base.Time;
using EvidenceCenter.Base.Entities;
using EvidenceCenter.DataModel;
using EvidenceCenter.DataModel.ApplicationData;
using EvidenceCenter.DataModel.Interfaces;
using EvidenceCenter.DataModel.Mail;

public sealed class ActivityBuilder<T> where T : IContactConnection
{
    /// <summary>
    /// Cache of contacts keyed by Id. A lookup that finds nothing is not cached, so each later
    /// request for that id queries the database again.
    /// </summary>
    private IDictionary<int, IContact> contacts;
    [NonSerialized]
    internal string sourceTag;
    private static IDatabaseSession PrimaryFilter => AppServices.GetPrimaryFilter();
    private static IDatabaseSession NetworkFilter => AppServices.GetNetworkFilter();
    private static ITaskLogger Log => AppServices.ArchiveStore;
    /// <summary>
    /// Each read builds a new list from the current dictionary values, so a list taken before
    /// further processing does not show later updates.
    /// </summary>
    public IList<ContactStatistics> ConversationList => directs.Values.ToList();
    public IList<ContactConnectionStatistics> ConnectionList => dirts.Values.ToList();
    private Dictionary<int, ContactStatistics> directs = new Dictionary<int, ContactStatistics>();
    /// <summary>
    /// Keyed by the ordered pair (from, to), so (3, 5) and (5, 3) are kept as separate entries.
    /// </summary>
    private Dictionary<Tuple<int, int>, ContactConnectionStatistics> dirts = new Dictionary<Tuple<int, int>, ContactConnectionStatistics>();
    public ActivityBuilder(IEnumerable<IContact> aContacts)
    {
        // ToDictionary throws if two given contacts share an Id.
        contacts = aContacts.ToDictionary(c => c.Id);
    }
    /// <summary>
    ///   Получить контакт, используя профиль
    /// </summary>
    private IContact GetContact(ProfileWithOwner aProfile)
    {
        if (aProfile == null)
        {
            return null;
        }
        // Ids of zero or below are treated as having no contact, and no database lookup is made
        // for them.
        if (aProfile.ContactId <= 0)
        {
            return null;
        }
        IContact contact;
        if (!contacts.TryGetValue(aProfile.ContactId, out contact))
        {
            contact = PrimaryFilter.ModelHelper.FindById<Contact>(aProfile.ContactId, null);
            if (contact == null)
            {
                return null;
            }
            contacts.Add(contact.Id, contact);
        }
        return contact;
    }
    private IContact GetContact(int aContactId)
    {
        if (!contacts.TryGetValue(aContactId, out var contact))
        {
            contact = PrimaryFilter.ModelHelper.FindById<Contact>(aContactId, null);
            if (contact == null)
            {
                return null;
            }
            contacts.Add(contact.Id, contact);
        }
        return contact;
    }
    private void LoadConversationConnection(Conversation aConversation)
    {
        ProfileWithOwner profile = aConversation.Profile as ProfileWithOwner;
        if (profile == null)
        {
            return;
        }
        IContact ownerContact = GetContact(profile);
        if (ownerContact == null)
        {
            Log.Trace("'Other contact' is empty for '{0}' profile", profile.DisplayName);
            return;
        }
        IContact otherContact = GetContact(aConversation.ContactId);
        if (otherContact == null)
        {
            Log.Trace("'Participant' with ID {0} is not found for profile '{1}'", aConversation.ContactId, profile.DisplayName);
            return;
        }
        IContact firstContact;
        IContact secondContact;
        // For an outgoing conversation the profile owner is the sender; otherwise the other
        // participant is the sender and the owner is the receiver.
        if (aConversation.IsSent == IsSentType.Outgoing)
        {
            firstContact = ownerContact;
            secondContact = otherContact;
        }
        else
        {
            firstContact = otherContact;
            secondContact = ownerContact;
        }
        LoadAssociationOfContact(aConversation, firstContact, secondContact);
    }
    private void NotPersistContactConnection(T aConnection)
    {
        DateTime dateTime = aConnection.TimeUtc;
        int tZOffset = aConnection.GetProfileId();
        int fcoffset = aConnection.GetDiskId();
        ProfileWithOwner profileWithOwner = aConnection.Profile as ProfileWithOwner;
        Conversation conversation;
        // Conversations are handled first and use their own time choice, so the dateTime read
        // above applies only to the other artifact types.
        if ((conversation = (aConnection as Conversation)) != null)
        {
            LoadConversationConnection(conversation);
            return;
        }
        Mail mail;
        if ((mail = (aConnection as Mail)) != null)
        {
            IContact sender = mail.NotPersistentContact;
            if (sender == null)
            {
                return;
            }
            // Each participant gets its own sender-to-participant link, so mail with three
            // participants counts the sender three times as sending.
            foreach (Contact participant in mail.NotPersistentParticipants)
            {
                LoadContactToContactRelation(mail, sender.Id, participant.Id, dateTime, ReportLevel.Code4, tZOffset, fcoffset);
            }
            return;
        }
        CallEntry call;
        if ((call = (aConnection as CallEntry)) != null)
        {
            IContact contact = GetContact(profileWithOwner);
            IContact notPersistentContact = call.NotPersistentContact;
            if (contact == null || notPersistentContact == null)
            {
                return;
            }
            int fromId;
            int toId;
            // Only calls take their direction from IsSent. Voice mail and SMS below always go from
            // the other contact to the profile owner.
            if (call.IsSent == IsSentType.Outgoing)
            {
                fromId = contact.Id;
                toId = notPersistentContact.Id;
            }
            else
            {
                fromId = notPersistentContact.Id;
                toId = contact.Id;
            }
            LoadContactToContactRelation(call, fromId, toId, dateTime, ReportLevel.Code0, tZOffset, fcoffset);
            return;
        }
        VoiceMailEntry voiceMail;
        if ((voiceMail = (aConnection as VoiceMailEntry)) != null)
        {
            IContact aContact = GetContact(profileWithOwner);
            IContact notPersistentContact2 = voiceMail.NotPersistentContact;
            if (aContact == null || notPersistentContact2 == null)
            {
                return;
            }
            LoadContactToContactRelation(voiceMail, notPersistentContact2.Id, aContact.Id, dateTime, ReportLevel.Code1, tZOffset, fcoffset);
            return;
        }
        SmsEntry sms;
        if ((sms = (aConnection as SmsEntry)) != null)
        {
            IContact contact3 = GetContact(profileWithOwner);
            IContact notPersistentContact4 = sms.NotPersistentContact;
            if (contact3 == null || notPersistentContact4 == null)
            {
                return;
            }
            LoadContactToContactRelation(sms, notPersistentContact4.Id, contact3.Id, dateTime, ReportLevel.Code2, tZOffset, fcoffset);
        }
    }
    public void ProcessAll(IEnumerable<T> aArtifacts)
    {
        foreach (T aArtifact in aArtifacts)
        {
            NotPersistContactConnection(aArtifact);
        }
    }
    private void LoadAssociationOfContact(Conversation aConversation, IContact aContact1, IContact aContact2)
    {
        // Uses the conversation's local time unless it holds the default value, and falls back to
        // the UTC time in that case.
        DateTime dateTime = ((!TimeFormatHelper.IsDefault(aConversation.LocalTime)) ? aConversation.LocalTime : aConversation.TimeUtc);
        LoadContactToContactRelation(aConversation, aContact1.Id, aContact2.Id, dateTime, ReportLevel.Code3, ((ProfileRecord2<Conversation>)aConversation).GetProfileId(), ((DiskBackedEntity<Conversation>)aConversation).GetDiskId());
    }
    /// <summary>
    /// Per-contact counter. Only sending increments the count and widens the time range. A contact
    /// first met as a receiver gets count 0 with first seen at MaxValue and last seen at MinValue.
    /// Example: contact 7 first receives, then sends at 10:00; MaxValue &gt; 10:00 and MinValue
    /// &lt; 10:00, so both become 10:00 and the count becomes 1.
    /// </summary>
    private void LoadContactToContactRelation(int aContactId, DateTime aTimeUtc, bool aIsSent, int aTzOffset, int aFcOffset)
    {
        ContactStatistics statistics;
        if (!directs.TryGetValue(aContactId, out statistics))
        {
            if (aIsSent)
            {
                statistics = new ContactStatistics(aContactId, 1, aTimeUtc, aTimeUtc, aTzOffset, aFcOffset);
            }
            else
            {
                statistics = new ContactStatistics(aContactId, 0, DateTime.MaxValue, DateTime.MinValue, aTzOffset, aFcOffset);
            }
            // When a contact is first met as a sender, its entry already holds count 1 and the
            // time, so the method returns here to avoid counting that send twice.
            directs.Add(aContactId, statistics);
            return;
        }
        // Receiving never changes an existing entry. Offsets are kept only from the artifact that
        // created the entry.
        if (!aIsSent)
        {
            return;
        }
        statistics.SetCallCount(statistics.GetCallCount() + 1);
        if (statistics.GetFirstSeen() > aTimeUtc)
        {
            statistics.SetFirstSeen(aTimeUtc);
        }
        if (statistics.GetLastSeen() < aTimeUtc)
        {
            directs[aContactId].SetLastSeen(aTimeUtc);
        }
    }
    /// <summary>
    /// Per-pair counter. A new pair starts with attempts 0, and the increment below raises it to 1
    /// for the first connection. The report level, offsets and key type come only from the
    /// connection that created the pair.
    /// </summary>
    private void LoadAssociationOfContacts(IContactConnection aContactConnection, int aContact1Id, int aContact2Id, DateTime aTimeUtc, ReportLevel aKey, int aTzOffset, int aFcOffset)
    {
        Tuple<int, int> tuple = new Tuple<int, int>(aContact1Id, aContact2Id);
        ContactConnectionStatistics association;
        if (!dirts.TryGetValue(tuple, out association))
        {
            association = new ContactConnectionStatistics(aContact1Id, aContact2Id, aKey, 0, aTimeUtc, aTimeUtc, aTzOffset, aFcOffset);
            association.SetKeyType(aContactConnection.KeyAbstractionType);
            dirts.Add(tuple, association);
        }
        // Every connection is attached to its pair, so the pair entry keeps all of its
        // contributing artifacts.
        association.AddContactConnection(aContactConnection);
        association.SetAttempts(association.GetAttempts() + 1);
        if (association.GetFirstSeen() > aTimeUtc)
        {
            association.SetFirstSeen(aTimeUtc);
        }
        if (association.GetLastSeen() < aTimeUtc)
        {
            association.SetLastSeen(aTimeUtc);
        }
    }
    /// <summary>
    /// Records the sender first, then the receiver, then the pair. When both ids are the same, the
    /// receiver call finds the entry the sender call has just made and leaves it unchanged.
    /// </summary>
    private void LoadContactToContactRelation(IContactConnection aContactConnection, int aContact1Id, int aContact2Id, DateTime aTimeUtc, ReportLevel aKey, int aTzOffset, int aFcOffset)
    {
        LoadContactToContactRelation(aContact1Id, aTimeUtc, aIsSent: true, aTzOffset, aFcOffset);
        LoadContactToContactRelation(aContact2Id, aTimeUtc, aIsSent: false, aTzOffset, aFcOffset);
        LoadAssociationOfContacts(aContactConnection, aContact1Id, aContact2Id, aTimeUtc, aKey, aTzOffset, aFcOffset);
    }
    /// <summary>
    /// Both inserts run inside one transaction from NetworkFilter, so they are committed together
    /// or not at all. The dictionaries keep their contents after saving.
    /// </summary>
    public void SaveToDatabase()
    {
        SqlRepository repository = NetworkFilter.ModelHelper;
        NetworkFilter.RunWithTransaction(delegate (IDbTransaction tran)
        {
            repository.InsertEnumerableInTransaction(tran, directs.Values);
            repository.InsertEnumerableInTransaction(tran, dirts.Values);
        });
    }
}
