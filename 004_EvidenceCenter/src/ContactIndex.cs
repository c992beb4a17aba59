/*
 * Indexes a list of contacts by id, keeping each contact's position in that list, the group it
 * belongs to and the display names of the volumes it was found on. The public constructor fills
 * contacts, positions and volume names, while groups arrive later through LoadItems. Filter builds
 * a reduced index from an existing one, keeps the original positions and swaps each group for a
 * filtered copy. Lookups skip unknown ids instead of failing.
 */
using EvidenceCenter.Base;
using System;
using System.Collections.Generic;
using System.Linq;

public class ContactIndex
{
	public IEnumerable<IContact> Contacts()
	{
		return this.contactsById.Values;
	}

	public ContactIndex(IList<IContact> contacts)
	{
		this.contactsById = new Dictionary<int, IContact>();
		this.positionsById = new Dictionary<int, int>();
		this.groupsByContactId = new Dictionary<int, ContactGroup>();
		this.volumeNames = new Dictionary<int, string>();
		// Only the first 10000 contacts are indexed, and a repeated contact id throws from
		// Dictionary.Add.
		int count = ((contacts.Count >= 10000) ? 10000 : contacts.Count);
		for (int i = 0; i < count; i++)
		{
			IContact contact = contacts[i];
			this.contactsById.Add(contact.Id, contact);
			this.positionsById.Add(contact.Id, i);
			if (!this.volumeNames.ContainsKey(((IOrderedItem)contact).GetDiskId()))
			{
				IVolume disk = contact.Disk;
				// A contact with no disk adds no volume name, so GetDisplayName returns an empty
				// string for its volume.
				if (disk != null)
				{
					this.volumeNames.Add(disk.Id, disk.GetDisplayName());
				}
			}
		}
	}

	private ContactIndex(ContactIndex source, IMatchCriteria criteria)
	{
		this.contactsById = new Dictionary<int, IContact>();
		this.positionsById = new Dictionary<int, int>();
		this.groupsByContactId = new Dictionary<int, ContactGroup>();
		this.volumeNames = new Dictionary<int, string>();
		// Source groups are filtered once each and reused, so contacts that shared a group in the
		// source share the same filtered group here. The new index, still being filled, is what
		// each group's Filter receives.
		Dictionary<ContactGroup, ContactGroup> filteredGroups = new Dictionary<ContactGroup, ContactGroup>();
		foreach (KeyValuePair<int, IContact> keyValuePair in source.contactsById)
		{
			int key = keyValuePair.Key;
			IContact value = keyValuePair.Value;
			if (criteria.Matches(value))
			{
				this.contactsById.Add(key, value);
				// Positions are copied from the source rather than renumbered, so a contact keeps
				// its place in the original list.
				int position = source.positionsById[key];
				this.positionsById.Add(key, position);
				ContactGroup group;
				if (source.groupsByContactId.TryGetValue(key, out group))
				{
					ContactGroup filteredGroup;
					if (!filteredGroups.TryGetValue(group, out filteredGroup))
					{
						filteredGroup = group.Filter(this, criteria);
						filteredGroups.Add(group, filteredGroup);
					}
					this.groupsByContactId.Add(key, filteredGroup);
				}
				int volumeId = ((IOrderedItem)value).GetDiskId();
				// Copies the volume name only when the source holds one for this contact's volume.
				string volumeName;
				if (source.volumeNames.TryGetValue(volumeId, out volumeName))
				{
					this.volumeNames[volumeId] = volumeName;
				}
			}
		}
	}

	public string GetDisplayName(int volumeId)
	{
		string text;
		if (this.volumeNames.TryGetValue(volumeId, out text))
		{
			return text;
		}
		return string.Empty;
	}

	public bool TryGetContact(int id, out IContact contact)
	{
		return this.contactsById.TryGetValue(id, out contact);
	}

	public bool TryGetIndex(int id, out int position)
	{
		return this.positionsById.TryGetValue(id, out position);
	}

	public bool TryGetItem(int id, out ContactGroup group)
	{
		return this.groupsByContactId.TryGetValue(id, out group);
	}

	public ContactGroup FindItem(int groupId)
	{
		return this.groupsByContactId.Values.FirstOrDefault((ContactGroup group) => group.Id() == groupId);
	}

	/// <summary>
	/// The first group listing a contact wins, and later groups are ignored for it. Contacts not in
	/// this index are still mapped.
	/// </summary>
	public void LoadItems(IList<ContactGroup> groups)
	{
		foreach (ContactGroup group in groups)
		{
			foreach (IContact contact in group.Contacts())
			{
				if (!this.groupsByContactId.ContainsKey(contact.Id))
				{
					this.groupsByContactId.Add(contact.Id, group);
				}
			}
		}
	}

	public ContactIndex Filter(IMatchCriteria criteria)
	{
		if (criteria.IsEmpty)
		{
			// Empty criteria return this same instance, not a copy.
			return this;
		}
		return new ContactIndex(this, criteria);
	}

	/// <summary>
	/// Lazy: results follow the order of the ids given, and ids not in the index are skipped.
	/// </summary>
	public IEnumerable<IContact> GetContactsById(IEnumerable<int> ids)
	{
		foreach (int id in ids)
		{
			IContact contact;
			if (this.contactsById.TryGetValue(id, out contact))
			{
				yield return contact;
			}
		}
	}

	public IEnumerable<IContact> GetContactLookup(IEnumerable<int> positions)
	{
		// The position map is inverted on every enumeration. For example, if id 42 sits at
		// position 5, then position 5 yields contact 42.
		Dictionary<int, int> dictionary = this.positionsById.ToDictionary((KeyValuePair<int, int> pair) => pair.Value, (KeyValuePair<int, int> pair) => pair.Key);
		foreach (int position in positions)
		{
			int id;
			IContact contact;
			if (dictionary.TryGetValue(position, out id) && this.contactsById.TryGetValue(id, out contact))
			{
				yield return contact;
			}
		}
	}

	public IEnumerable<IContactOwner> GetItemsByIds(IEnumerable<int> groupIds)
	{
		// Groups are de-duplicated before being keyed by group id, and ToDictionary throws if two
		// distinct groups report the same id.
		Dictionary<int, ContactGroup> dictionary = this.groupsByContactId.Values.Distinct<ContactGroup>().ToDictionary((ContactGroup group) => group.Id(), (ContactGroup group) => group);
		foreach (int groupId in groupIds)
		{
			ContactGroup group;
			if (dictionary.TryGetValue(groupId, out group))
			{
				yield return group;
			}
		}
	}

	public IEnumerable<int> FindMatchingIds(int groupId)
	{
		ContactGroup found;
		if (this.groupsByContactId.Values.Distinct<ContactGroup>().ToDictionary((ContactGroup group) => group.Id(), (ContactGroup group) => group).TryGetValue(groupId, out found))
		{
			// The ids come from the group's own contact list.
			return from contact in found.Contacts()
				   select contact.Id;
		}
		return Enumerable.Empty<int>();
	}

	private readonly IDictionary<int, IContact> contactsById;

	private readonly IDictionary<int, int> positionsById;

	private readonly IDictionary<int, ContactGroup> groupsByContactId;

	private readonly IDictionary<int, string> volumeNames;
}
