/*
 * Describes metadata fields as named, categorized descriptors that pair a display name with a
 * property name and an acquisition mode, plus a flag for custom fields. MetadataFields builds the
 * built-in set once in its static constructor, and every one of those fields has isCustom set to
 * false. The SymbolEntry and Resource constructors create custom fields with isCustom set to true.
 * A field exposes its data only through IUserAccount members, so callers read the name, mode,
 * property and category under those member names.
 */
using System;

/// <summary>
/// Holds the built-in fields as shared static instances, all assigned in the static constructor
/// before the class is first used.
/// </summary>
internal static class MetadataFields
{
	public static readonly MetadataField HasExifMetadata;

	public static readonly MetadataField HasGeoMetadata;

	public static readonly MetadataField ImageWidth;

	public static readonly MetadataField ImageHeight;

	public static readonly MetadataField IsPorn;

	public static readonly MetadataField RecognizedText;

	public static readonly MetadataField RecognizedFaces;

	public static readonly MetadataField AnalysisStatus;

	public static readonly MetadataField InterventionProbability;

	public static readonly MetadataField FileCreationTime;

	public static readonly MetadataField FileModificationTime;

	public static readonly MetadataField FileLastAccessTime;

	public static readonly MetadataField FileSizeInBytes;

	public static readonly MetadataField FileName;

	public static readonly MetadataField DirectoryName;

	public static readonly MetadataField ImageSavedToDb;

	public static readonly MetadataField ParentId;

	public static readonly MetadataField ArtifactFileMode;

	public static readonly MetadataField SqlQuery;

	static MetadataFields()
	{
		// Argument order is name, category, property name, mode; for ImageWidth this gives
		// DisplayName() "Width", Department() "Image" and Office() "WidthProperty". Display and
		// property names need not share a stem, as InterventionProb paired with
		// ModificationProbability shows.
		HasExifMetadata = new MetadataField("HasExifMetadata", "Exif", "HasExifMetadataProperty", AcquisitionMode.Boolean, false);
		HasGeoMetadata = new MetadataField("HasGeoMetadata", "Exif", "HasGeoMetadataProperty", AcquisitionMode.Boolean, false);
		ImageWidth = new MetadataField("Width", "Image", "WidthProperty", AcquisitionMode.Int, false);
		ImageHeight = new MetadataField("Height", "Image", "HeightProperty", AcquisitionMode.Int, false);
		IsPorn = new MetadataField("IsPorn", "Analysis", "IsPorn", AcquisitionMode.Boolean, false);
		RecognizedText = new MetadataField("RecognizedText", "Analysis", "RecognizedTextProperty", AcquisitionMode.String, false);
		RecognizedFaces = new MetadataField("RecognizedFaces", "Analysis", "RecognizedFacesProperty", AcquisitionMode.String, false);
		AnalysisStatus = new MetadataField("Status", "Analysis", "StatusProperty", AcquisitionMode.Int, false);
		InterventionProbability = new MetadataField("InterventionProb", "Analysis", "ModificationProbability", AcquisitionMode.Double2, false);
		FileCreationTime = new MetadataField("FileCreationTime", "File", "FileCreationTimeProperty", AcquisitionMode.DateTime2, false);
		FileModificationTime = new MetadataField("FileModificationTime", "File", "FileModificationTimeProperty", AcquisitionMode.DateTime2, false);
		FileLastAccessTime = new MetadataField("FileLastAccessTime", "File", "FileLastAccessTimeProperty", AcquisitionMode.DateTime2, false);
		FileSizeInBytes = new MetadataField("FileSizeInBytes", "File", "FileSize", AcquisitionMode.Long, false);
		FileName = new MetadataField("FileName", "File", "FileNameProperty", AcquisitionMode.String, false);
		DirectoryName = new MetadataField("DirectoryName", "File", "DirectoryNameProperty", AcquisitionMode.String, false);
		ImageSavedToDb = new MetadataField("ImageSavedToDb", "General", "ImageSavedToDbProperty", AcquisitionMode.Boolean, false);
		ParentId = new MetadataField("ParentId", "General", "ParentIdProperty", AcquisitionMode.Int, false);
		ArtifactFileMode = new MetadataField("ArtifactFileMode", "General", "Source", AcquisitionMode.Int, false);
		SqlQuery = new MetadataField("SqlQuery", "General", "SqlQueryProperty", AcquisitionMode.Mode7, false);
	}
}

public class MetadataField : IUserAccount
{
	private readonly string name;

	private readonly AcquisitionMode type;

	private readonly string propertyName;

	private readonly string category;

	private readonly bool isCustom;

	[NonSerialized]
	internal string cache;

	/// <summary>
	/// Id is -1 for every field, built-in or custom, so it cannot tell fields apart.
	/// </summary>
	public int Id => -1;

	public string DisplayName()
	{
		return name;
	}

	/// <summary>
	/// Returns the acquisition mode as its underlying integer rather than an ordering.
	/// </summary>
	public int Rank()
	{
		return (int)type;
	}

	public string Office()
	{
		return propertyName;
	}

	public string Department()
	{
		return category;
	}

	/// <summary>
	/// Reports the custom flag, which is false for the fields built in MetadataFields and true for
	/// fields made by the two converting constructors.
	/// </summary>
	public bool IsActive()
	{
		return isCustom;
	}

	public MetadataField(string name, string category, string propertyName, AcquisitionMode type, bool isCustom = false)
	{
		this.name = name;
		this.category = category;
		this.propertyName = propertyName;
		this.type = type;
		this.isCustom = isCustom;
	}

	/// <summary>
	/// Maps the entry's scope to the name, its type name to the property name and its context to
	/// the mode, and always files the field under the "Exif" category.
	/// </summary>
	public MetadataField(SymbolEntry entry)
		: this(entry.GetScope(), "Exif", entry.GetTypeName(), entry.GetContext(), true)
	{
	}

	/// <summary>
	/// Uses the resource's location as the name, its label as the property name and its source as
	/// the mode, under the "Metadata" category.
	/// </summary>
	public MetadataField(Resource resource)
		: this(resource.Location, "Metadata", resource.Label, resource.Source, true)
	{
	}
}
