using System;
using EvidenceCenter.DataModel;

/// <summary>
/// Gives a contact a phone number as its main number: Phone1 when that is empty, otherwise Phone2
/// when that is empty. A number the contact already holds in any phone field is not added again.
/// </summary>
internal static class ContactFieldSetter
{
	internal static void AddPhone(Contact contact, string phone)
	{
		if (string.IsNullOrWhiteSpace(phone) || HasPhone(contact, phone))
		{
			return;
		}
		if (string.IsNullOrEmpty(contact.Phone1))
		{
			contact.Phone1 = phone;
		}
		else if (string.IsNullOrEmpty(contact.Phone2))
		{
			contact.Phone2 = phone;
		}
	}

	private static bool HasPhone(Contact contact, string phone)
	{
		foreach (string known in new[] { contact.Phone1, contact.Phone2, contact.PhoneHome, contact.PhoneOffice })
		{
			if (string.Equals(known, phone, StringComparison.InvariantCultureIgnoreCase))
			{
				return true;
			}
		}
		return false;
	}
}
