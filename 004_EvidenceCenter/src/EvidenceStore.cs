/*
 * Holds keyed evidence values in two lists filled side by side: one keeps each typed value, the
 * other its text form. All Set and Add methods route through the private Add helper. The TryGet
 * methods read back the first typed entry for a key. An optional resolver delegate can be attached
 * to produce related stores from a connector.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class EvidenceStore
{
	public long LastModified;

	public DataTypeInfo Record;

	private Func<DatabaseConnector, IEnumerable<EvidenceStore>> resolver;

	private const string TrueText = "1";

	private const string FalseText = "0";

	/// <summary>
	/// Add keeps this list index-aligned with objectEntries, so the n-th text is the text form of
	/// the n-th value; the same key may occur more than once.
	/// </summary>
	private readonly IList<Tuple<ArtifactKind3, string>> stringEntries = new List<Tuple<ArtifactKind3, string>>();

	private readonly IList<Tuple<ArtifactKind3, object>> objectEntries = new List<Tuple<ArtifactKind3, object>>();

	public IList<Tuple<ArtifactKind3, string>> StringEntries()
	{
		return stringEntries;
	}

	public IList<Tuple<ArtifactKind3, object>> ObjectEntries()
	{
		return objectEntries;
	}

	public bool HasResolver()
	{
		return GetResolver() != null;
	}

	internal Func<DatabaseConnector, IEnumerable<EvidenceStore>> GetResolver()
	{
		return resolver;
	}

	internal void SetResolver(Func<DatabaseConnector, IEnumerable<EvidenceStore>> value)
	{
		resolver = value;
	}

	/// <summary>
	/// With no resolver set, callers get an empty array rather than null.
	/// </summary>
	public IEnumerable<EvidenceStore> Resolve(DatabaseConnector connector)
	{
		return GetResolver()?.Invoke(connector) ?? new EvidenceStore[0];
	}

	/// <summary>
	/// Null or empty text skips both lists, so a value whose text form is empty is never stored.
	/// </summary>
	private void Add(ArtifactKind3 key, string text, object value)
	{
		if (string.IsNullOrEmpty(text))
		{
			return;
		}
		ObjectEntries().Add(Tuple.Create(key, value));
		StringEntries().Add(Tuple.Create(key, text));
	}

	public void SetString(ArtifactKind3 key, string value)
	{
		Add(key, value, value);
	}

	private int IndexOf<T>(IList<Tuple<ArtifactKind3, T>> entries, ArtifactKind3 key)
	{
		for (int i = 0; i < entries.Count; i++)
		{
			if (entries[i].Item1 == key)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Drops the first entry for the key from each list, then re-adds the value as text through
	/// SetString; with a null or empty value the key simply loses one entry.
	/// </summary>
	public void Remove(ArtifactKind3 key, string value)
	{
		int num = IndexOf(StringEntries(), key);
		if (num != -1)
		{
			StringEntries().RemoveAt(num);
		}
		num = IndexOf(ObjectEntries(), key);
		if (num != -1)
		{
			ObjectEntries().RemoveAt(num);
		}
		SetString(key, value);
	}

	public void SetDate(ArtifactKind3 key, DateTime value)
	{
		// Dates for which IsDefault reports true are not stored at all.
		if (!EvidenceCenter.Base.Time.TimeFormatHelper.IsDefault(value))
		{
			Add(key, EvidenceCenter.Base.Time.TimeFormatHelper.FormatDate(value, null, "", false), value);
		}
	}

	public void SetInteger(ArtifactKind3 key, int value)
	{
		AddInteger(key, value);
	}

	public void AddInteger(ArtifactKind3 key, int value)
	{
		Add(key, value.ToString(), value);
	}

	public void AddDouble(ArtifactKind3 key, double? value)
	{
		if (value.HasValue)
		{
			double number = value.Value;
			// double.ToString() uses the current culture, so the stored text can differ between
			// machines.
			Add(key, number.ToString(), number);
		}
	}

	public void AddBoolean(ArtifactKind3 key, bool value)
	{
		// The text list gets "1" or "0" while the typed list keeps the bool itself.
		Add(key, value ? TrueText : FalseText, value);
	}

	public void AddEnum(ArtifactKind3 key, Enum value)
	{
		AddInteger(key, Convert.ToInt32(value));
	}

	private bool TryGetValue(ArtifactKind3 key, out object value)
	{
		var tuple = ObjectEntries().FirstOrDefault(entry => entry.Item1 == key);
		if (tuple == null)
		{
			value = null;
			return false;
		}
		value = tuple.Item2;
		return true;
	}

	public bool TryGetBoolean(ArtifactKind3 key, out bool value)
	{
		object raw;
		if (TryGetValue(key, out raw))
		{
			// A key holding a non-bool still returns true, with value false.
			value = (raw is bool) ? ((bool)raw) : false;
			return true;
		}
		value = false;
		return false;
	}

	public bool TryGetInteger(ArtifactKind3 key, out int value)
	{
		object raw;
		if (TryGetValue(key, out raw))
		{
			int result;
			bool flag;
			try
			{
				// Convert.ToInt32 rounds doubles to the nearest even number, so a stored 2.5 reads
				// back as 2; a conversion failure returns false with 0.
				result = Convert.ToInt32(raw);
				flag = true;
			}
			catch
			{
				result = 0;
				flag = false;
			}
			value = result;
			return flag;
		}
		value = 0;
		return false;
	}

	public bool TryGetLong(ArtifactKind3 key, out long value)
	{
		object raw;
		if (TryGetValue(key, out raw))
		{
			long result;
			bool flag;
			try
			{
				result = Convert.ToInt64(raw);
				flag = true;
			}
			catch
			{
				result = 0L;
				flag = false;
			}
			value = result;
			return flag;
		}
		value = 0L;
		return false;
	}

	public bool TryGetString(ArtifactKind3 key, out string value)
	{
		if (TryGetValue(key, out var raw))
		{
			// Returns true even when the stored value is not a string, with value then null.
			value = (raw as string);
			return true;
		}
		value = string.Empty;
		return false;
	}
}
