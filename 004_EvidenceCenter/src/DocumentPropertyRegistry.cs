/*
 * Maps document metadata field names, several of which are alternative spellings of one field, to
 * Resource entries in a case-insensitive table that the static constructor fills. Aliases of one
 * field share a single Resource instance. Resolve trims a name and looks it up. On a miss it
 * registers a new Mode5 entry under that name and tries to attach an account loaded from
 * RecordCache. DistinctProperties lists each registered entry once, however many aliases point at
 * it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

public static class DocumentPropertyRegistry
{
	public const string UserDefinedKind = "user-defined";

	public const string TemplateKind = "template";

	private static readonly ConcurrentDictionary<string, Resource> properties;

	static DocumentPropertyRegistry()
	{
		// InvariantCultureIgnoreCase makes "created" and "CREATED" the same key. The concurrent
		// table lets Resolve add entries after construction while other callers read it.
		properties = new ConcurrentDictionary<string, Resource>((IEqualityComparer<string>)StringComparer.InvariantCultureIgnoreCase);

		// One instance is stored under all five aliases, so a lookup by any of them returns this
		// same object.
		Resource created = new Resource("CreateDateTime", "CreateDateTimeUtcProperty", AcquisitionMode.Mode2);
		foreach (string alias in new string[5] { "CreateDateTime", "Creation-date", "Created", "Date", "CreationDate" })
		{
			// GetOrAdd keeps the first value for a key instead of throwing, so an alias listed
			// twice keeps its first entry.
			properties.GetOrAdd(alias, created);
		}

		Resource editTime = new Resource("EditTime", "EditTimeProperty", AcquisitionMode.Mode1);
		foreach (string alias in new string[2] { "EditTime", "Editing-duration" })
		{
			properties.GetOrAdd(alias, editTime);
		}

		Resource modified = new Resource("Modified", "ModifiedUtcProperty", AcquisitionMode.Mode2);
		foreach (string alias in new string[2] { "Modified", "ModDate" })
		{
			properties.GetOrAdd(alias, modified);
		}

		Resource lastPrinted = new Resource("LastPrinted", "LastPrintedUtcProperty", AcquisitionMode.Mode2);
		foreach (string alias in new string[2] { "LastPrinted", "print-date" })
		{
			properties.GetOrAdd(alias, lastPrinted);
		}

		properties.GetOrAdd("LastSaveDateTime", new Resource("LastSaveDateTime", "LastSaveDateTimeUtcProperty", AcquisitionMode.Mode2));
		properties.GetOrAdd("SourceModified", new Resource("SourceModified", "SourceModifiedProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("PageCount", new Resource("PageCount", "PageCountProperty", AcquisitionMode.Mode1));
		properties.GetOrAdd("WordCount", new Resource("WordCount", "WordCountProperty", AcquisitionMode.Mode1));
		properties.GetOrAdd("Document-statistic", new Resource("Document-statistic", "DocumentStatisticProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("Title", new Resource("Title", "TitleProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("Subject", new Resource("Subject", "SubjectProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("Description", new Resource("Description", "DescriptionProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("Comments", new Resource("Comments", "CommentsProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("Company", new Resource("Company", "CompanyProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("Author", new Resource("Author", "AuthorProperty", AcquisitionMode.Mode5));

		Resource creator = new Resource("Creator", "CreatorProperty", AcquisitionMode.Mode5);
		foreach (string alias in new string[2] { "Initial-creator", "Creator" })
		{
			properties.GetOrAdd(alias, creator);
		}

		properties.GetOrAdd("LastAuthor", new Resource("LastAuthor", "LastAuthorProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("LastModifiedBy", new Resource("LastModifiedBy", "LastModifiedByProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("Producer", new Resource("Producer", "ProducerProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("Generator", new Resource("Generator", "GeneratorProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("ApplicationName", new Resource("ApplicationName", "ApplicationNameProperty", AcquisitionMode.Mode5));
		properties.GetOrAdd("Editing-cycles", new Resource("Editing-cycles", "EditingCyclesProperty", AcquisitionMode.Mode1));
		properties.GetOrAdd("Revision", new Resource("Revision", "RevisionProperty", AcquisitionMode.Mode5));
	}

	public static IEnumerable<Resource> DistinctProperties()
	{
		// Values holds a shared instance once per alias, for example five times for the creation
		// date. Distinct reduces each instance to a single occurrence.
		return properties.Values.Distinct();
	}

	/// <summary>
	/// Returns null when the name is not registered. A null name would make TryGetValue throw,
	/// which is why Resolve rejects null before calling here.
	/// </summary>
	private static Resource Lookup(string name)
	{
		if (!properties.TryGetValue(name, out var value))
		{
			return null;
		}
		return value;
	}

	public static Resource Resolve(string name)
	{
		// Only spaces are trimmed, so tabs and newlines stay part of the key. For example, "
		// created " becomes "created" and, ignoring case, resolves to the shared CreateDateTime
		// entry.
		name = name?.Trim(' ');
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}
		Resource value = Lookup(name);
		if (value != null)
		{
			return value;
		}
		// An unknown name becomes its own entry, with the name as both string arguments. It is
		// registered so that later calls return this same instance.
		value = new Resource(name, name, AcquisitionMode.Mode5);
		// If another caller adds the same name between Lookup and this point, TryAdd fails and
		// this call returns null rather than that caller's entry.
		if (!properties.TryAdd(name, value))
		{
			return null;
		}
		// When a record loads, its account becomes Target. Otherwise the entry is returned with
		// Target unset, after a trace message if a logger is available.
		if (RecordCache.TryLoadRecord(value, out IUserAccount account))
		{
			value.Target = account;
			return value;
		}
		ITaskLogger logger = AppServices.SecondaryStore;
		if (logger != null)
		{
			logger.Trace("Property {0} is already stored in DB", new object[] { name });
		}
		return value;
	}
}
