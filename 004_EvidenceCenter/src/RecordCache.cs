/*
 * Keeps an in-memory, case-insensitive index of stored PropertyFilter records keyed by display
 * name, and creates filters for metadata fields not yet stored. Initialize must run first: it
 * reloads the index from the repository, then builds the image, document, media, shell and device
 * field lists and registers each in turn, stopping at the first failure. Registration drops fields
 * already matched in the index, gives each new filter a free column slot for its value category,
 * inserts the batch and adds it to the index. TryLoadRecord does the same for one resource, and
 * GetRecordNames lists every slot name that slot assignment can produce.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

public static class RecordCache
{
	/// <summary>
	/// Guards the one-time build of recordNames in GetRecordNames.
	/// </summary>
	private static readonly object recordNamesLock = new object();

	/// <summary>
	/// Keyed by display name, ignoring case; TryAdd keeps the first filter seen for a name, so a
	/// later filter with the same name is not cached.
	/// </summary>
	private static readonly ConcurrentDictionary<string, PropertyFilter> filtersByName = new ConcurrentDictionary<string, PropertyFilter>(StringComparer.InvariantCultureIgnoreCase);

	private static IEnumerable<string> recordNames;

	/// <summary>
	/// Highest slot index per prefix; since counts start at 1, strings use S1 to S600 and the other
	/// prefixes 1 to 100.
	/// </summary>
	private const int StringColumnLimit = 600;

	private const int DateColumnLimit = 100;

	private const int ReferenceColumnLimit = 100;

	private const int IntegerColumnLimit = 100;

	private static List<MetadataField> ImageFields { get; set; }

	private static List<MetadataField> DocumentFields { get; set; }

	private static List<MetadataField> MediaFields { get; set; }

	private static List<MetadataField> ShellFields { get; set; }

	private static List<MetadataField> DeviceFields { get; set; }

	/// <summary>
	/// Evaluated on every access rather than stored, so Repository goes through whatever session
	/// the call returns at that moment.
	/// </summary>
	private static IDatabaseSession Session => AppServices.GetPrimaryFilter();

	private static SqlRepository Repository => Session.ModelHelper;

	public static bool Initialize()
	{
		// The index is rebuilt before any registration because Register relies on it to skip
		// fields already stored.
		filtersByName.Clear();
		LoadExistingFilters();
		if (!RegisterImageFields())
		{
			return false;
		}
		if (!RegisterDocumentFields())
		{
			return false;
		}
		if (!RegisterMediaFields())
		{
			return false;
		}
		if (!RegisterShellFields())
		{
			return false;
		}
		return RegisterDeviceFields();
	}

	private static bool RegisterShellFields()
	{
		ShellFields = new List<MetadataField>();
		ShellFields.AddRange(ShellPropertyRegistry.All().Select(entry => new MetadataField(entry)));
		if (AppServices.IsSettingsPathSet())
		{
			return true;
		}
		return Register(ShellFields);
	}

	private static bool RegisterImageFields()
	{
		ImageFields = new List<MetadataField>();
		ImageFields.AddRange(new ExifTagTable().Values.Cast<SymbolEntry>().Select(entry => new MetadataField(entry)));
		ImageFields.Add(MetadataFields.FileName);
		ImageFields.Add(MetadataFields.DirectoryName);
		ImageFields.Add(MetadataFields.FileCreationTime);
		ImageFields.Add(MetadataFields.FileModificationTime);
		ImageFields.Add(MetadataFields.FileLastAccessTime);
		ImageFields.Add(MetadataFields.FileSizeInBytes);
		ImageFields.Add(MetadataFields.ImageSavedToDb);
		ImageFields.Add(MetadataFields.HasGeoMetadata);
		ImageFields.Add(MetadataFields.HasExifMetadata);
		ImageFields.Add(MetadataFields.InterventionProbability);
		ImageFields.Add(MetadataFields.ImageWidth);
		ImageFields.Add(MetadataFields.ImageHeight);
		ImageFields.Add(MetadataFields.ParentId);
		ImageFields.Add(MetadataFields.ArtifactFileMode);
		ImageFields.Add(MetadataFields.IsPorn);
		ImageFields.Add(MetadataFields.RecognizedText);
		ImageFields.Add(MetadataFields.RecognizedFaces);
		// With a settings path set, the list is still built but nothing is written to the
		// repository; the other four Register methods follow the same rule.
		if (AppServices.IsSettingsPathSet())
		{
			return true;
		}
		return Register(ImageFields);
	}

	private static bool RegisterDocumentFields()
	{
		DocumentFields = new List<MetadataField>();
		DocumentFields.AddRange(DocumentPropertyRegistry.DistinctProperties().Select(entry => new MetadataField(entry)));
		DocumentFields.Add(MetadataFields.FileName);
		DocumentFields.Add(MetadataFields.DirectoryName);
		DocumentFields.Add(MetadataFields.FileCreationTime);
		DocumentFields.Add(MetadataFields.FileModificationTime);
		DocumentFields.Add(MetadataFields.FileLastAccessTime);
		DocumentFields.Add(MetadataFields.FileSizeInBytes);
		DocumentFields.Add(MetadataFields.RecognizedText);
		DocumentFields.Add(MetadataFields.AnalysisStatus);
		DocumentFields.Add(MetadataFields.SqlQuery);
		DocumentFields.Add(MetadataFields.ArtifactFileMode);
		if (AppServices.IsSettingsPathSet())
		{
			return true;
		}
		return Register(DocumentFields);
	}

	private static bool RegisterMediaFields()
	{
		MediaFields = new List<MetadataField>();
		MediaFields.AddRange(PropertyNames.GetAll().Select(entry => new MetadataField(entry)));
		if (AppServices.IsSettingsPathSet())
		{
			return true;
		}
		return Register(MediaFields);
	}

	private static bool RegisterDeviceFields()
	{
		DeviceFields = new List<MetadataField>();
		DeviceFields.AddRange(DeviceProperties.AllProperties.Select(entry => new MetadataField(entry)));
		if (AppServices.IsSettingsPathSet())
		{
			return true;
		}
		return Register(DeviceFields);
	}

	public static bool TryLoadRecord(Resource resource, out IUserAccount record)
	{
		IUserAccount loaded = null;
		bool result = AppServices.GetPrimaryFilter().Execute(() =>
		{
			string location = resource.Location;
			PropertyFilter existing = Repository.FindFirst<PropertyFilter>(ResourceLookup.Equal("PropertyKey", location), null);
			MetadataField field = new MetadataField(resource);
			// The field joins DocumentFields whether or not a stored filter is found.
			DocumentFields.Add(field);
			if (existing != null)
			{
				// A stored filter is returned and cached as is, and the callback reports false
				// because nothing new was created.
				loaded = existing;
				filtersByName.TryAdd(existing.DisplayName(), existing);
				return false;
			}
			// created is empty when the insert fails or when the name already wildcard-matches a
			// cached filter, and in both cases record ends up null.
			Register(new MetadataField[] { field }, out IEnumerable<PropertyFilter> created);
			loaded = created.FirstOrDefault();
			return true;
		});
		// record stays null if Execute does not run the callback; the return value is whatever
		// Execute reports.
		record = loaded;
		return result;
	}

	private static void LoadExistingFilters()
	{
		foreach (PropertyFilter filter in Repository.EnumerateAll<PropertyFilter>(null, null))
		{
			filtersByName.TryAdd(filter.DisplayName(), filter);
		}
	}

	public static PropertyFilter FindEntry(string name)
	{
		// Exact name lookup ignoring case, with no wildcard matching as Register uses.
		if (!filtersByName.TryGetValue(name, out var filter))
		{
			return null;
		}
		return filter;
	}

	private static bool Register(IEnumerable<MetadataField> fields)
	{
		return Register(fields, out var created);
	}

	private static bool Register(IEnumerable<MetadataField> fields, out IEnumerable<PropertyFilter> created)
	{
		ICollection<PropertyFilter> existing = filtersByName.Values;
		// A field counts as existing when TextUtil.MatchesWildcard matches its display name against any cached
		// filter's display name.
		List<MetadataField> newFields = fields.Where(field => !existing.Any(filter => TextUtil.MatchesWildcard(filter.DisplayName(), field.DisplayName()))).ToList();
		// Matches are checked only against the cache, so two matching fields within one batch are
		// both kept.
		IList<PropertyFilter> filters = newFields.Select(field => new PropertyFilter((IUserAccount)field)).ToList();
		AssignColumns(filters);
		// On a negative insert result nothing is cached and created is empty.
		if (Repository.InsertEnumerable(filters) < 0)
		{
			created = new PropertyFilter[0];
			return false;
		}
		foreach (PropertyFilter filter in filters)
		{
			filtersByName.TryAdd(filter.DisplayName(), filter);
		}
		created = filters.ToList();
		return true;
	}

	private static void AssignColumns(IList<PropertyFilter> filters)
	{
		// Skips the full repository scan when there is nothing to place.
		if (!filters.Any())
		{
			return;
		}
		// Fresh specs on each call, so counts start at 1 and never carry over from an earlier
		// call.
		IReadOnlyCollection<RecordSpec> specs = CreateSpecs();
		foreach (PropertyFilter stored in Repository.EnumerateAll<PropertyFilter>(null, null))
		{
			RecordSpec spec = FindSpec(specs, stored);
			// Raises each count to one past the highest stored index in its category; for example,
			// stored string filters at indexes 2 and 5 move the S count from 1 to 3 to 6.
			if (spec != null && spec.GetCount() < stored.GetColumnIndex() + 1)
			{
				spec.SetCount(stored.GetColumnIndex() + 1);
			}
		}
		// The next new string filter then gets index 6 and column name "S6". A filter whose
		// category has no spec, or whose spec has no free column left, keeps its index and name as
		// they were.
		foreach (PropertyFilter filter in filters)
		{
			RecordSpec spec = FindSpec(specs, filter);
			// The count may equal the size: with the S count at 600, the filter gets S600 and the
			// count moves to 601, so later string filters are skipped.
			if (spec == null || spec.GetCount() > spec.GetSize())
			{
				continue;
			}
			filter.SetColumnIndex(spec.GetCount());
			filter.SetColumnName(spec.GetName() + spec.GetCount().ToString());
			spec.SetCount(spec.GetCount() + 1);
		}
	}

	private static RecordSpec FindSpec(IEnumerable<RecordSpec> specs, PropertyFilter filter)
	{
		// The rank is read as an AcquisitionMode, and the first spec listing it wins, in the order
		// CreateSpecs gives.
		AcquisitionMode category = (AcquisitionMode)filter.Rank();
		return specs.FirstOrDefault(spec => spec.GetCategories().Contains(category));
	}

	public static IEnumerable<CatalogItem> GroupRecordsByKey(IEnumerable<CatalogItem> items, ITaskLogger logger)
	{
		// GroupBy keeps first-appearance order, so results follow where each PropertyId first
		// occurs, and ToList runs the comment merge now rather than on a later enumeration.
		return items.GroupBy(item => item.PropertyId()).Select(PickGroupRecord).ToList();
	}

	private static CatalogItem PickGroupRecord(IGrouping<int, CatalogItem> group)
	{
		if (group.Count() == 1)
		{
			return group.First();
		}
		CatalogItem first = group.First();
		// Comments are merged only for this rank; for example, comments "a" and "b" become "a,b"
		// on the first item, which already held "a". Other groups just keep their first item.
		if (first.Identity().Rank() == 5)
		{
			first.SetComment(string.Join(",", group.Select(item => item.Comment())));
		}
		return first;
	}

	private static IReadOnlyCollection<RecordSpec> CreateSpecs()
	{
		// Every spec starts at count 1; the R spec's one-element array holds the enum's zero
		// value, so it serves filters whose rank is 0.
		return new List<RecordSpec>
		{
			new RecordSpec("S", 1, new AcquisitionMode[3]
			{
				AcquisitionMode.String,
				AcquisitionMode.Mode7,
				AcquisitionMode.Undefined
			}, StringColumnLimit),
			new RecordSpec("Dt", 1, new AcquisitionMode[1] { AcquisitionMode.DateTime2 }, DateColumnLimit),
			new RecordSpec("R", 1, new AcquisitionMode[1], ReferenceColumnLimit),
			new RecordSpec("I", 1, new AcquisitionMode[3]
			{
				AcquisitionMode.Int,
				AcquisitionMode.Long,
				AcquisitionMode.Boolean
			}, IntegerColumnLimit)
		};
	}

	public static IEnumerable<string> GetRecordNames()
	{
		lock (recordNamesLock)
		{
			if (recordNames == null)
			{
				// Built once: 600 S names, then 100 each of Dt, R and I, 900 in all, in spec
				// order.
				recordNames = CreateSpecs().SelectMany(spec => Enumerable.Range(1, spec.GetSize()).Select(index => spec.GetName() + index.ToString())).ToList();
			}
			return recordNames;
		}
	}

	/// <summary>
	/// Slot allocator for one column prefix: count is the next index to hand out, size is the last
	/// index allowed, and categories are the ranks it serves.
	/// </summary>
	private class RecordSpec
	{
		private readonly string name;

		private int count;

		private readonly int size;

		private readonly AcquisitionMode[] categories;

		public RecordSpec(string name, int count, AcquisitionMode[] categories, int size)
		{
			this.name = name;
			SetCount(count);
			this.categories = categories;
			this.size = size;
		}

		public string GetName()
		{
			return name;
		}

		public int GetCount()
		{
			return count;
		}

		public void SetCount(int value)
		{
			count = value;
		}

		public int GetSize()
		{
			return size;
		}

		public AcquisitionMode[] GetCategories()
		{
			return categories;
		}
	}
}
