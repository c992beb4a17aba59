/*
 * Reads display data from a contact once, at construction, and serves it read-only to chat views
 * as a name, avatar bytes, initials and a composite identifier. Later changes to the contact do
 * not show up in these values.
 */
using System.Linq;
using EvidenceCenter.Base;
using EvidenceCenter.DataModel.Images.View;

namespace EvidenceCenter.ViewDataProvider.Controller.DataProviders
{
    /// <summary>
    /// Service class implements the <see cref="IChatParticipant"/> interface and acts as an abstraction layer between an <see cref="IContact"/> and the <see cref="IChatParticipant"/> object.
    /// </summary>
    public class ChatParticipantOnContact : IChatParticipant
    {
        public readonly IContact SourceContact;

        private readonly string _name;
        private readonly byte[] _avatar;
        private readonly string _initials;
        private readonly string _uniqueId;

        public ChatParticipantOnContact(IContact contact)
        {
            SourceContact = contact;

            _name = contact.DisplayName;
            // Bytes are read only when the avatar is an IPicture. A null avatar or any other
            // avatar type leaves AvatarBytes null.
            _avatar = (contact.Avatar as IPicture)?.GetBitmapBytes();
            _initials = GetContactInitials(contact);
            // Null parts become empty strings, so every separator stays in place. For example, Id
            // 7, a null phone, first name "Ann" and last name "Lee" give "7**Ann*Lee".
            _uniqueId = string.Join("*", contact.Id, contact.Phone1 ?? string.Empty, contact.FirstName ?? string.Empty, contact.LastName ?? string.Empty);
        }

        /// <summary>
        /// Tries first and last name together, then first name, last name, nick, email and phone on
        /// their own. For example, only LastName "lee" gives "L", and a contact with none of these
        /// set gives an empty string.
        /// </summary>
        private static string GetContactInitials(IContact contact)
        {
            if (!string.IsNullOrEmpty(contact.FirstName) && !string.IsNullOrEmpty(contact.LastName))
                return GetFirstLetterInUpperCase(contact.FirstName) + GetFirstLetterInUpperCase(contact.LastName);
            if (!string.IsNullOrEmpty(contact.FirstName))
                return GetFirstLetterInUpperCase(contact.FirstName);
            if (!string.IsNullOrEmpty(contact.LastName))
                return GetFirstLetterInUpperCase(contact.LastName);
            if (!string.IsNullOrEmpty(contact.Nick))
                return GetFirstLetterInUpperCase(contact.Nick);
            if (!string.IsNullOrEmpty(contact.Email))
                return GetFirstLetterInUpperCase(contact.Email);
            return GetFirstLetterInUpperCase(contact.Phone1);
        }

        private static string GetFirstLetterInUpperCase(string name)
        {
            if (string.IsNullOrEmpty(name))
                return string.Empty;
            // ToUpper uses the current culture, and a leading space or digit comes back unchanged.
            return name[0].ToString().ToUpper();
        }

        public string Name => _name;

        public byte[] AvatarBytes => _avatar;

        public string Initials => _initials;

        public string UniqueParticipantId => _uniqueId;
    }
}
