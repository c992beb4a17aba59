/*
 * Holds which contacts a report covers: a generation mode plus the ids of hand-picked contacts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ProtoBuf;

namespace EvidenceCenter.Base.UI.Options.Reports {
  [Serializable]
  [ProtoContract]
  public sealed class ChooseContactsOptions : BaseOptions {
    public ChooseContactsOptions(ContactsGenerationType generationType,
      IEnumerable<IContact> chosenContacts) : this(false) {
      GenerationType = generationType;
      // Only the contact ids are kept; a null sequence throws from Select, and an empty one gives
      // an empty list.
      ChosenContacts2 = chosenContacts.Select(contact => contact.Id).ToList();
    }

    #region Serialization

    /// <summary>
    /// Passing true makes any call from code a compile error, while serializers can still reach it
    /// by reflection.
    /// </summary>
    [Obsolete("Serialization usage only", true)]
    public ChooseContactsOptions() : this(false) { }

    /// <summary>
    /// Only default options set GenerationType to All; otherwise it stays at the enum's zero value
    /// and ChosenContacts2 stays null.
    /// </summary>
    public ChooseContactsOptions(bool isDefault) : base(isDefault) {
      if (isDefault) {
        GenerationType = ContactsGenerationType.All;
      }
    }

    [ProtoMember(1)]
    [XmlElement(Type = typeof (ContactsGenerationType))]
    public ContactsGenerationType GenerationType;

    [ProtoMember(2)]
    public List<int> ChosenContacts2;

    #endregion
  }
}
