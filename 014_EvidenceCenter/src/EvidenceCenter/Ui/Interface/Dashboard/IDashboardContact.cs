/*
 * Describes a contact shown on the dashboard as a flat set of read-write properties: identifiers,
 * name and phone fields, profile text, counters and several DateTime stamps. GetAvatar is the one
 * method, returning the avatar as an IDbFile rather than through a property.
 */
using System;
using EvidenceCenter.Base;

namespace EvidenceCenter.Ui.Interface.Dashboard
{
    public interface IDashboardContact
    {
        int Id { get; set; }
        int AvatarId { get; set; }
        string Uin { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string Phone1 { get; set; }
        string Phone2 { get; set; }
        string PhoneHome { get; set; }
        string PhoneOffice { get; set; }
        string Email { get; set; }
        string Nick { get; set; }
        string Mood { get; set; }
        string Languages { get; set; }
        string Country { get; set; }
        string IpCountry { get; set; }
        string Province { get; set; }
        string City { get; set; }
        string About { get; set; }
        string HomePage { get; set; }
        IDbFile GetAvatar();
        int AuthorizedContactsCount { get; set; }
        /// <summary>
        /// An int, not a TimeZoneInfo; this interface does not fix its unit or encoding.
        /// </summary>
        int Timezone { get; set; }
        int PopularityOrder { get; set; }
        /// <summary>
        /// DateTime is a value type, so an unset birthday or timestamp here can never be null, and
        /// an implementation needs some other value to mark it as missing.
        /// </summary>
        DateTime Birthday { get; set; }
        DateTime ProfileTimestamp { get; set; }
        DateTime LastOnlineTimestamp { get; set; }
        DateTime LastUsedTimestamp { get; set; }
        DateTime MoodTimestamp { get; set; }
        DateTime AuthRequestTimestamp { get; set; }
        DateTime AuthRequestSentTimestamp { get; set; }
        DateTime AuthRequestReceivedTimestamp { get; set; }
        DateTime AvatarTimestamp { get; set; }
        DateTime RegistrationTime { get; set; }
        /// <summary>
        /// Readable and writable like every other property here, so any caller holding the
        /// interface can get or set it.
        /// </summary>
        string Password { get; set; }
    }
}
