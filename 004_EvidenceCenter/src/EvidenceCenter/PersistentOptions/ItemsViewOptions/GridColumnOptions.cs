using System;
using System.Xml.Serialization;
using EvidenceCenter.Base.TypeConverting;
using EvidenceCenter.Forms.MainForm;

namespace EvidenceCenter.PersistentOptions.ItemsViewOptions;

/// <summary>
/// Saved column layout; the GUID key rather than name or index identifies the column across
/// languages and reorderings.
/// </summary>
[Serializable]
public class GridColumnOptions
{
	/// <summary>
	///     Unique column definition identified so works even after language switching. Better than column indexes
	/// </summary>
	public Guid ColumnKey;

	/// <summary>
	///     Name for columns which display text. Display name when there is picture, e.g. in locations view
	/// </summary>
	public string ColumnName
	{
		get; set;
	}

	/// <summary>
	///     Indexes are not always reliable, so attempts were made not to rely on them.
	///     Think we need this only to restore sorting.
	/// </summary>
	public int DisplayIndex;

	/// <summary>
	///     Whether to display this column.
	/// </summary>
	public bool Visible;

	/// <summary>
	///     Whether this is a column with checkbox
	/// </summary>
	public bool IsCheckbox;

	public bool IsBookmark;

	[Obsolete("Use type instead")]
	public bool IsImageColumn;

	public bool IsWithBoldInlines;
	
	public bool IsCalculatedValue;

	/// <summary>
	/// Derived from Type, so it is not a separate setting and only changes when Type does.
	/// </summary>
	public bool IsPictureColumn
		=> Type == SupportedConverterTypes.PicturePreview;

	public SupportedConverterTypes Type;

	/// <summary>
	///     Specifies how column treats new width:
	///     percent, autofit, fixed in pixels, expand
	/// </summary>
	public ColumnAutosizeType AutoSizeType;

	/// <summary>
	///     Width in pixels if fixed, 100 for new columns
	/// </summary>
	public int WidthPx = 100;

	/// <summary>
	///     How much width does this column want relative to others. 100 for newcolumns
	/// </summary>
	public int FillWeight = 100;

	/// <summary>
	/// Backing field for DisplayName, which is excluded from XML and must be filled again after
	/// loading.
	/// </summary>
	private string headerValueTimelyData;

	/// <summary>
	///     Translated header, not saved to XML
	/// </summary>
	[XmlIgnore]
	public string DisplayName
	{
		get => headerValueTimelyData;
		set => headerValueTimelyData = value;
	}

	public override string ToString() => $"{DisplayName} {ColumnKey} {Visible}";

	public GridColumnOptions() { }

	/// <summary>
	/// Copies layout and kind flags but not ColumnKey, ColumnName or DisplayName, so the column
	/// keeps its identity; a null source leaves everything unchanged.
	/// </summary>
	public void Apply(GridColumnOptions another)
	{
		if (another == null)
		{
			return;
		}

		Visible = another.Visible;
		DisplayIndex = another.DisplayIndex;
		AutoSizeType = another.AutoSizeType;
		WidthPx = another.WidthPx;
		FillWeight = another.FillWeight;
		Type = another.Type;
		IsCheckbox = another.IsCheckbox;
		IsBookmark = another.IsBookmark;
		IsImageColumn = another.IsImageColumn;
		IsWithBoldInlines = another.IsWithBoldInlines;
		IsCalculatedValue = another.IsCalculatedValue;
	}

	/// <summary>
	/// A null pair hides the column and resets DisplayIndex to 0; otherwise the column is shown at
	/// Item1. Item2 is never read.
	/// </summary>
	public void Apply(Tuple<int, GridColumnOptions> displayIndexAndColumn)
	{
		Visible = displayIndexAndColumn != null;
		DisplayIndex = displayIndexAndColumn?.Item1 ?? default(int);
	}
}
