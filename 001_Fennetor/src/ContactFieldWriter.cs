/*
 * Writes a non-blank value into a contact's home or office phone field according to its label,
 * optionally also passing it to ContactFieldSetter.AddPhone, and returns whether the label was
 * accepted.
 */
using EvidenceCenter.DataModel;

internal static class ContactFieldWriter
{
	internal static bool TryApplyContactField(Contact contact, string value, string label, bool applyDefault = true)
	{
		int format = 8;
		// A blank value succeeds without touching the contact; a blank label with real data fails.
		if (string.IsNullOrWhiteSpace(value))
		{
			return true;
		}
		if (string.IsNullOrWhiteSpace(label))
		{
			return false;
		}
		if (NameMatcher.AreEqual(ProfileHelper.TransformText("", format), label))
		{
			contact.PhoneHome = value;
			if (applyDefault)
			{
				ContactFieldSetter.AddPhone(contact, value);
			}
			return true;
		}
		// An unmatched label returns false, leaving the contact unchanged.
		if (!NameMatcher.AreEqual(ProfileHelper.TransformText("", format), label))
		{
			return false;
		}
		contact.PhoneOffice = value;
		if (applyDefault)
		{
			ContactFieldSetter.AddPhone(contact, value);
		}
		return true;
	}
}
