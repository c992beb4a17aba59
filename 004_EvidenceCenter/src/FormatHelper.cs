/*
 * Builds display strings for contacts and provides a database source plus a helper that loads
 * records by id. FormatDisplay joins the two name parts, puts the detail in front of them, then
 * pairs the result with a value. The IContact extensions choose which contact fields fill those
 * four slots. DatabaseSource yields database sessions, and DatabaseInstanceHelper fetches records
 * through the primary filter's repository.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Fennetor.Core.Logging;
using Fennetor.IO;
using EvidenceCenter.Base;
using EvidenceCenter.Database;
using EvidenceCenter.Database.Sqlite;

public static class FormatHelper
{
	public const string NotAvailable = "Not available";

	private const string ValueFirstFormat = "{0} ({1})";

	private const string ValueLastFormat = "{1} ({0})";

	public static string FormatDisplay(string first, string second, string value, string detail)
	{
		return FormatDisplay(first, second, value, detail, extended: false);
	}

	private static string FormatDisplay(string first, string second, string value, string detail, bool extended)
	{
		string text;
		// Whitespace-only parts count as missing, so a blank name half is dropped instead of
		// leaving a stray separator.
		if (string.IsNullOrWhiteSpace(second))
		{
			text = first;
		}
		else if (string.IsNullOrWhiteSpace(first))
		{
			text = second;
		}
		else
		{
			text = first + "" + second;
		}
		string text2;
		if (string.IsNullOrWhiteSpace(detail))
		{
			text2 = text;
		}
		else if (string.IsNullOrWhiteSpace(text))
		{
			text2 = detail;
		}
		else
		{
			text2 = detail + "" + text;
		}
		// With no value, the combined text is returned, or an empty string if that text is blank
		// too.
		if (string.IsNullOrWhiteSpace(value))
		{
			if (!string.IsNullOrWhiteSpace(text2))
			{
				return text2;
			}
			return "";
		}
		if (string.IsNullOrEmpty(text2))
		{
			return value;
		}
		CultureInfo culture = CultureInfo.InstalledUICulture;
		string format = extended ? "" : "";
		return string.Format(culture, format, value, text2);
	}

	/// <summary>
	/// Takes the first non-empty field in a fixed order: Uin, the four phones, Email, then Nick.
	/// For example, an empty Uin and a Phone1 of "555" give "555". If all seven are null or empty,
	/// the result is null.
	/// </summary>
	public static string FirstAvailableValue(this IContact holder)
	{
		IEnumerable<string> enumerable = new string[7]
		{
			holder.Uin,
			holder.Phone1,
			holder.Phone2,
			holder.PhoneHome,
			holder.PhoneOffice,
			holder.Email,
			holder.Nick
		};
		return Enumerable.FirstOrDefault(enumerable, (Func<string, bool>)((string value) => !string.IsNullOrEmpty(value)));
	}

	public static string FormatFullDescription(this IContact holder)
	{
		string arg = holder.FirstAvailableValue();
		string text = holder.FirstName;
		string text2 = holder.LastName;
		string arg2;
		// When the nick itself was picked as the value, the detail is cleared so the nick does not
		// appear twice.
		if (string.Equals(arg, holder.Nick))
		{
			arg2 = "";
		}
		else
		{
			arg2 = holder.Nick;
		}
		return FormatDisplay(text, text2, arg, arg2);
	}

	public static string FormatShortDescription(this IContact holder)
	{
		string arg = holder.FirstAvailableValue();
		return FormatDisplay(holder.FirstName, holder.LastName, arg, "");
	}

	public static string FormatExtended(this IContact holder)
	{
		// Unlike the other forms, the value is always Uin, even when it is empty, so no fallback
		// field is used.
		return FormatDisplay(holder.FirstName, holder.LastName, holder.Uin, holder.Nick, extended: true);
	}
}
public class DatabaseSource : IReadOnlySource, IDataSourceContext
{
	private readonly string name;

	private readonly IBasicLogger logger;

	public bool IsReadOnly => false;

	public string Description => Configuration.GetDbModelFolder(DbEngine.Sqlite);

	public string Name => name;

	public IBasicLogger Logger => logger;

	public DatabaseSource(IBasicLogger logger, string name)
	{
		this.logger = logger;
		this.name = name;
	}

	public IEnumerable<IDatabaseSession> Sessions()
	{
		// Each enumeration opens and yields exactly one new session.
		yield return CrossCaseDatabaseInstance.Open2(this, true);
	}
}
[Obsolete("Use methods from the corresponding DbInstance explicitly")]
public static class DatabaseInstanceHelper
{
	/// <summary>
	/// Read again on every access, and null when GetPrimaryFilter returns null.
	/// </summary>
	private static SqlRepository Repository => AppServices.GetPrimaryFilter()?.ModelHelper;

	public static T CreateInstance<T>(int id, object parameters = null) where T : IRecordInitializer<T>, IDbRecord, new()
	{
		SqlRepository repository = Repository;
		return repository.FindById<T>(id, parameters);
	}
}
