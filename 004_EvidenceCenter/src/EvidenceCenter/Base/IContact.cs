/*
 * Holds one contact that also acts as a conversation container, so its conversations load through
 * the inherited GetConversations. Most fields are read-only; only the two phones and two emails
 * have setters, so code can fill them in after the contact is built.
 */
using System;

namespace EvidenceCenter.Base;

/// <summary>
/// Implementers must supply equality and ordering, so contacts can be compared and sorted directly.
/// </summary>
public interface IContact : IConversationContainer, IDbFileHolder, IAttachmentHolder, IEquatable<IContact>, IComparable<IContact>
{
    /// <summary> идентификатор записи </summary>
    int ParentId { get; }

    string Uin { get; }

    string FirstName { get; }

    string LastName { get; }

    string Nick { get; }

    string Phone1 { get; set; }

    string Phone2 { get; set; }

    string PhoneHome { get; }

    string PhoneOffice { get; }

    string Email { get; set; }

    string Languages { get; }

    string Country { get; }

    string Province { get; }

    string City { get; }

    string About { get; }

    string HomePage { get; }

    string Organization { get; }

    string Note { get; }

    string JobTitle { get; }

    string Address { get; }

    string Email2 { get; set; }

    string Mood { get; }

    int AuthorizedContactsCount { get; }

    int Timezone { get; }

    int PopularityOrder { get; }

    /// <summary>
    /// All dates here are non-nullable DateTime, so a missing value cannot be null.
    /// </summary>
    DateTime Birthday { get; }
    DateTime ProfileTimestamp { get; }

    DateTime LastOnlineTimestampUTC { get; }

    DateTime LastUsedTimestamp { get; }

    DateTime MoodTimestamp { get; }

    DateTime AuthRequestTimestamp { get; }

    DateTime AuthRequestSentTimestamp { get; }

    DateTime AuthRequestReceivedTimestamp { get; }

    DateTime AvatarTimestamp { get; }

    DateTime RegistrationTime { get; }

    string Password { get; }

    string IpCountry { get; }

    bool IsOwner { get; }

    bool IsGroupContact { get; }

    IVolume Disk { get; }
}
