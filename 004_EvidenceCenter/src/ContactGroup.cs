/*
 * Groups contacts into one record whose scalar fields are filled from the first contact that
 * supplies each value, and resolves names and a database file from the contacts it holds.
 * AddContact is the main write path: it appends a contact, copies contact details into any group
 * field that is still empty, and clears the cached database file. GetDbFile rebuilds that cache
 * lazily on the next call. Filter returns either this same instance or a copy holding only the
 * matching contacts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base;

public class ContactGroup : IContactOwner, IDbFileHolder
{
    /// <summary>
    /// The group owns this list, and Contacts() returns it directly, so callers that change it
    /// bypass the field filling and cache reset done by AddContact.
    /// </summary>
    private readonly List<IContact> contacts = new List<IContact>();
    private int id;
    private string nickname;
    private string notes;
    private int priority;
    private int sequence;
    private bool isActive;
    private string phone;
    private string address;
    private string company;
    private string notes2;
    private string website;
    private string mobile;
    private string fax;
    private string nickname2;
    private string surname;
    private string firstName;
    private string reference;
    private string tag;
    private string code;
    private string detail;
    private string remark;
    private LocationKind owner;
    private int? score;
    private string caption;
    private string title;
    private string description;
    /// <summary>
    /// Set once by the constructor and used only to turn ids into display names in JoinedNames.
    /// </summary>
    private readonly ContactIndex contactIndex;
    /// <summary>
    /// Null means the file has not been resolved since the last change; GetDbFile builds it and
    /// AddContact clears it.
    /// </summary>
    private Lazy<IDbFile> dbFile;

    public int Id()
    {
        return id;
    }
    public void Id(int value)
    {
        id = value;
    }
    public string Nickname()
    {
        return nickname;
    }
    public void SetNickname(string value)
    {
        nickname = value;
    }
    public string Notes()
    {
        return notes;
    }
    public void SetNotes(string value)
    {
        notes = value;
    }
    public int Priority()
    {
        return priority;
    }
    public void Priority(int value)
    {
        priority = value;
    }
    public int Sequence()
    {
        return sequence;
    }
    public void Sequence(int value)
    {
        sequence = value;
    }
    public bool IsActive()
    {
        return isActive;
    }
    public void IsActive(bool value)
    {
        isActive = value;
    }
    public string Phone()
    {
        return phone;
    }
    public void Phone(string value)
    {
        phone = value;
    }
    public string Address()
    {
        return address;
    }
    public void Address(string value)
    {
        address = value;
    }
    public string Company()
    {
        return company;
    }
    public void Company(string value)
    {
        company = value;
    }
    public string Notes2()
    {
        return notes2;
    }
    /// <summary>
    /// Despite the name, this setter writes notes2, which Notes2() returns; SetNotes is the one
    /// that writes notes.
    /// </summary>
    public void Notes(string value)
    {
        notes2 = value;
    }
    public string Website()
    {
        return website;
    }
    public void Website(string value)
    {
        website = value;
    }
    public string Mobile()
    {
        return mobile;
    }
    public void Mobile(string value)
    {
        mobile = value;
    }
    public string Fax()
    {
        return fax;
    }
    public void Fax(string value)
    {
        fax = value;
    }
    public string Nickname2()
    {
        return nickname2;
    }
    /// <summary>
    /// This overload writes nickname2, read by Nickname2(); SetNickname writes nickname.
    /// </summary>
    public void Nickname(string value)
    {
        nickname2 = value;
    }
    public string Surname()
    {
        return surname;
    }
    public void Surname(string value)
    {
        surname = value;
    }
    public string FirstName()
    {
        return firstName;
    }
    public void FirstName(string value)
    {
        firstName = value;
    }
    public string Reference()
    {
        return reference;
    }
    public void Reference(string value)
    {
        reference = value;
    }
    public string Tag()
    {
        return tag;
    }
    public void Tag(string value)
    {
        tag = value;
    }
    public string Code()
    {
        return code;
    }
    public void Code(string value)
    {
        code = value;
    }
    public string Detail()
    {
        return detail;
    }
    public void Detail(string value)
    {
        detail = value;
    }
    public string Remark()
    {
        return remark;
    }
    public void Remark(string value)
    {
        remark = value;
    }
    public LocationKind Owner()
    {
        return owner;
    }
    public void Owner(LocationKind value)
    {
        owner = value;
    }
    public int? Score()
    {
        return score;
    }
    public void Score(int? value)
    {
        score = value;
    }
    public string Caption()
    {
        return caption;
    }
    public void Caption(string value)
    {
        caption = value;
    }
    public string Title()
    {
        return title;
    }
    public void Title(string value)
    {
        title = value;
    }
    public string Description()
    {
        return description;
    }
    public void Description(string value)
    {
        description = value;
    }
    public string JoinedNames()
    {
        // Each contact must be an IOrderedItem or the cast throws. Disk ids are made distinct
        // before lookup, so contacts with disk ids 3, 3 and 5 yield two names joined by the
        // separator from ProfileHolder.DecodeString. An empty group gives an empty string.
        return string.Join(ProfileHolder.DecodeString("", 7), Contacts().Select(contact => ((IOrderedItem)contact).GetDiskId()).Distinct().Select(ResolveName));
    }
    public IDbFile GetDbFile()
    {
        // The Lazy is created on first use after a reset, so the search over contacts runs at most
        // once per reset.
        if (dbFile == null)
            dbFile = new Lazy<IDbFile>(ResolveDbFile);
        return dbFile.Value;
    }
    public IList<IContact> Contacts()
    {
        return contacts;
    }
    public int ContactCount() => Contacts()?.Count ?? 0;
    public ContactGroup(ContactIndex index)
    {
        contactIndex = index;
    }
    /// <summary>
    /// Builds the filtered copy: only contacts passing criteria.Matches are kept, and every scalar
    /// field is copied through its matching getter and setter pair. The source's Lazy is shared, so
    /// the copy reports the same database file as the source, even if the contact that supplied it
    /// was filtered out.
    /// </summary>
    private ContactGroup(ContactGroup source, ContactIndex index, IMatchCriteria criteria)
    {
        contactIndex = index;
        contacts.AddRange(source.contacts.Where(criteria.Matches));
        Id(source.Id());
        SetNickname(source.Nickname());
        SetNotes(source.Notes());
        Priority(source.Priority());
        Sequence(source.Sequence());
        IsActive(source.IsActive());
        Phone(source.Phone());
        Address(source.Address());
        Company(source.Company());
        Notes(source.Notes2());
        Website(source.Website());
        Mobile(source.Mobile());
        Fax(source.Fax());
        Nickname(source.Nickname2());
        Surname(source.Surname());
        FirstName(source.FirstName());
        Reference(source.Reference());
        Tag(source.Tag());
        Code(source.Code());
        Detail(source.Detail());
        Remark(source.Remark());
        Owner(source.Owner());
        Score(source.Score());
        Caption(source.Caption());
        Title(source.Title());
        Description(source.Description());
        // Shares the source's cache rather than resetting it; a later AddContact on either group
        // nulls only its own reference.
        dbFile = source.dbFile;
    }
    public void AddContact(IContact contact)
    {
        // The contact is kept even when it adds no field values. Each check below fills a field
        // only while that field is empty. Later contacts therefore never overwrite a value, and
        // the first non-empty contact wins.
        contacts.Add(contact);
        IContact holder = contact;
        if (string.IsNullOrEmpty(Phone()) && !string.IsNullOrEmpty(holder.Phone1))
            Phone(holder.Phone1);
        if (string.IsNullOrEmpty(Address()) && !string.IsNullOrEmpty(holder.Address))
            Address(holder.Address);
        if (string.IsNullOrEmpty(Company()) && !string.IsNullOrEmpty(holder.Organization))
            Company(holder.Organization);
        // Contact notes go to notes2 through Notes(string), not to the field set by SetNotes.
        if (string.IsNullOrEmpty(Notes2()) && !string.IsNullOrEmpty(holder.Note))
            Notes(holder.Note);
        if (string.IsNullOrEmpty(Caption()) && !string.IsNullOrEmpty(holder.JobTitle))
            Caption(holder.JobTitle);
        if (string.IsNullOrEmpty(Mobile()) && !string.IsNullOrEmpty(holder.Phone2))
            Mobile(holder.Phone2);
        if (string.IsNullOrEmpty(Fax()) && !string.IsNullOrEmpty(holder.PhoneOffice))
            Fax(holder.PhoneOffice);
        // Clears the cache because the new contact may be the first one to carry a database file.
        dbFile = null;
    }
    /// <summary>
    /// Returns false for an empty group; a null set throws only once there is at least one contact
    /// to test.
    /// </summary>
    public bool ContainsAnyId(HashSet<int> ids) => Contacts().Any(contact => ids.Contains(contact.Id));
    public ContactGroup Filter(ContactIndex index, IMatchCriteria criteria)
    {
        // With empty criteria the same instance is returned, not a copy, so changes to the result
        // also change this group.
        if (criteria.IsEmpty)
            return this;
        return new ContactGroup(this, index, criteria);
    }
    private string ResolveName(int contactId) => contactIndex.GetDisplayName(contactId);
    /// <summary>
    /// Null contacts are skipped, but every non-null contact must implement IDbFileHolder or the
    /// cast throws. Returns the first non-null file in list order, or null if there is none.
    /// </summary>
    private IDbFile ResolveDbFile() => Contacts().Select(contact => contact == null ? null : ((IDbFileHolder)contact).GetDbFile()).FirstOrDefault(file => file != null);
    public override string ToString()
    {
        // The explicit cast throws if the first contact is not an IConversationContainer. An empty
        // list or a null DisplayName gives an empty string.
        IConversationContainer container = (IConversationContainer)contacts.FirstOrDefault();
        return container?.DisplayName ?? string.Empty;
    }

    /// <summary>
    /// The interface properties map to the nickname and notes fields, not to nickname2 or notes2.
    /// </summary>
    string IContactOwner.Nickname { get => Nickname(); set => SetNickname(value); }
    string IContactOwner.Notes { get => Notes(); set => SetNotes(value); }
    IList<IContact> IContactOwner.Contacts => Contacts();
}
