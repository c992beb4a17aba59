/// <summary>
/// Static comparison methods for Mail objects, each taking two mails and returning a sign-style int
/// so it can serve as a sort comparison. Ascending methods order by date, subject, sender,
/// recipient address or importance, and each descending variant returns the negation of its
/// ascending counterpart.
/// </summary>
public static class MailComparers
{
	public static int
	CompareByDate(EvidenceCenter.DataModel.Mail.Mail
	first, EvidenceCenter.DataModel.Mail.Mail
	second)
	{
		// UTC dates are preferred and are used only when both mails have one; otherwise local
		// dates are used if both have them.
		if (first.UtcDateTime.HasValue && second.UtcDateTime.HasValue)
		{
			return first.UtcDateTime.Value.CompareTo(second.UtcDateTime.Value);
		}
		if (first.LocalDateTime.HasValue && second.LocalDateTime.HasValue)
		{
			return first.LocalDateTime.Value.CompareTo(second.LocalDateTime.Value);
		}
		// Mixed cases: a mail with a UTC date sorts before one without, e.g. first with UTC only
		// and second with local only gives -1.
		if (first.UtcDateTime.HasValue && !second.UtcDateTime.HasValue)
		{
			return -1;
		}
		if (!first.UtcDateTime.HasValue && second.UtcDateTime.HasValue)
		{
			return 1;
		}
		if (first.LocalDateTime.HasValue && !second.LocalDateTime.HasValue)
		{
			return -1;
		}
		if (!first.LocalDateTime.HasValue && second.LocalDateTime.HasValue)
		{
			return 1;
		}
		// Neither mail has a date of a kind the other shares, so they tie.
		return 0;
	}

	public static int
	CompareByDateDescending(EvidenceCenter.DataModel.Mail.Mail
	first, EvidenceCenter.DataModel.Mail.Mail
	second)
	{
		return -CompareByDate(first, second);
	}

	public static int
	CompareBySubject(EvidenceCenter.DataModel.Mail.Mail
	first, EvidenceCenter.DataModel.Mail.Mail
	second)
	{
		return first.Subject.CompareTo(second.Subject);
	}

	public static int
	CompareBySubjectDescending(EvidenceCenter.DataModel.Mail.Mail
	first, EvidenceCenter.DataModel.Mail.Mail
	second)
	{
		return -CompareBySubject(first, second);
	}

	public static int
	CompareBySender(EvidenceCenter.DataModel.Mail.Mail
	first, EvidenceCenter.DataModel.Mail.Mail
	second)
	{
		return first.Sender.CompareTo(second.Sender);
	}

	public static int
	CompareBySenderDescending(EvidenceCenter.DataModel.Mail.Mail
	first, EvidenceCenter.DataModel.Mail.Mail
	second)
	{
		return -CompareBySender(first, second);
	}

	public static int
	CompareByRecipient(EvidenceCenter.DataModel.Mail.Mail
	first, EvidenceCenter.DataModel.Mail.Mail
	second)
	{
		return first.SendToAddress.CompareTo(second.SendToAddress);
	}

	public static int
	CompareByRecipientDescending(EvidenceCenter.DataModel.Mail.Mail
	first, EvidenceCenter.DataModel.Mail.Mail
	second)
	{
		return -CompareByRecipient(first, second);
	}

	public static int
	CompareByImportance(EvidenceCenter.DataModel.Mail.Mail
	first, EvidenceCenter.DataModel.Mail.Mail
	second)
	{
		EvidenceCenter.Base.ImportanceLevel
		level = first.ImportanceLevel;
		int
		result = level.CompareTo(second.ImportanceLevel);
		// Importance decides first; only equal levels fall through to the attachment tie-break.
		if (result != 0)
		{
			return result;
		}
		// With equal importance, a mail with an attachment ranks higher and sorts later in
		// ascending order; both or neither leave the result at 0.
		if (first.HasAttachment && !second.HasAttachment)
		{
			result = 1;
		}
		else if (!first.HasAttachment && second.HasAttachment)
		{
			result = -1;
		}
		return result;
	}

	public static int
	CompareByImportanceDescending(EvidenceCenter.DataModel.Mail.Mail
	first, EvidenceCenter.DataModel.Mail.Mail
	second)
	{
		return -CompareByImportance(first, second);
	}
}
