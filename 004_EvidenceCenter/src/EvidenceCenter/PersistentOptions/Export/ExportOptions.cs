/*
 * Holds the saved settings for one export as a protobuf-net contract, with one options object per
 * settings group such as target format, style, time period, contacts, columns, files and viewer
 * export. After deserialization or the default constructor, any group may be null.
 * EnsureOptionsCreated replaces each null group with a defaults-built instance. CopyFromOptions
 * swaps in a single group chosen by the runtime type of the object passed in. The smaller classes
 * hold a target folder, font and color style, flags, a columns string and a viewer file path.
 */
using EvidenceCenter.Base.UI.Options;
using EvidenceCenter.Base.UI.Options.Reports;
using ProtoBuf;
using System;

namespace EvidenceCenter.PersistentOptions.Export
{
	[ProtoContract]
	public sealed class ExportOptions
	{
		[NonSerialized]
		internal string legacyState;

		/// <summary>
		/// Tag numbers identify each field in stored data and do not follow declaration order, so
		/// changing a tag makes previously saved options read into the wrong member or be lost.
		/// </summary>
		[ProtoMember(1, Name = "ChosenContacts")]
		public ChooseContactsOptions ChosenContacts;

		[ProtoMember(12, Name = "DataProvider")]
		public string DataProvider;

		[ProtoMember(13, Name = "DataProviderType")]
		public string DataProviderType;

		[ProtoMember(14, Name = "IsTestMode")]
		public bool IsTestMode;

		/// <summary>
		/// Has no ProtoMember attribute, so protobuf serialization neither writes nor restores it
		/// and it comes back false.
		/// </summary>
		public bool IsGalleriesExportingForPicturesEnabled;

		[ProtoMember(2, Name = "SplittingGrouping")]
		public SplittingGroupingOptions SplittingGrouping;

		[ProtoMember(3, Name = "TargetFormat")]
		public TargetFormatOptions TargetFormat;

		[ProtoMember(4, Name = "TimePeriod")]
		public TimePeriodOptions TimePeriod;

		[ProtoMember(5, Name = "FinishOptions")]
		public FinishPageOptions FinishOptions;

		[ProtoMember(6, Name = "FilesOptions")]
		public FilesExportOptions FilesOptions;

		[ProtoMember(7, Name = "MiscOptions")]
		public MiscOptions MiscSettings;

		[ProtoMember(8, Name = "SelectedColumns")]
		public SelectColumnsOptions SelectedColumns;

		[ProtoMember(9, Name = "StyleOptions")]
		public StyleOptions Style;

		[ProtoMember(11, Name = "ViewerExportOptions")]
		public ViewerExportOptions ViewerExport;

		public ExportOptions()
		{
		}

		/// <summary>
		/// Only these three groups are set here; the others stay null until EnsureOptionsCreated
		/// runs.
		/// </summary>
		public ExportOptions(TargetFormatOptions targetFormat, TimePeriodOptions timePeriod, FinishPageOptions finishOptions)
		{
			TargetFormat = targetFormat;
			TimePeriod = timePeriod;
			FinishOptions = finishOptions;
		}

		/// <summary>
		/// Call this before reading the groups. It builds only the groups that are null and keeps
		/// existing instances, so calling it twice changes nothing further.
		/// </summary>
		public void EnsureOptionsCreated()
		{
			if (TargetFormat == null)
			{
				TargetFormat = new TargetFormatOptions(true);
			}
			if (Style == null)
			{
				Style = new StyleOptions(true);
			}
			// Runs even on a Style that was just deserialized, so a stored FontSize of 0 comes
			// back as 10 here.
			Style.FillMissingDefaults();
			if (SplittingGrouping == null)
			{
				SplittingGrouping = new SplittingGroupingOptions(true);
			}
			if (TimePeriod == null)
			{
				TimePeriod = new TimePeriodOptions(true);
			}
			if (ChosenContacts == null)
			{
				ChosenContacts = new ChooseContactsOptions(true);
			}
			if (SelectedColumns == null)
			{
				SelectedColumns = new SelectColumnsOptions(true);
			}
			if (FinishOptions == null)
			{
				FinishOptions = new FinishPageOptions(true);
			}
			if (FilesOptions == null)
			{
				FilesOptions = new FilesExportOptions(true);
			}
			if (MiscSettings == null)
			{
				MiscSettings = new MiscOptions(true);
			}
			if (ViewerExport == null)
			{
				ViewerExport = new ViewerExportOptions(true);
			}
		}

		/// <summary>
		/// Each as-cast yields null unless the runtime type matches, and a null argument matches
		/// nothing and changes nothing. The passed object itself is stored, not a copy, so later
		/// edits to it show through this instance.
		/// </summary>
		public void CopyFromOptions(BaseOptions options)
		{
			TargetFormatOptions targetFormatOptions = options as TargetFormatOptions;
			StyleOptions styleOptions = options as StyleOptions;
			SplittingGroupingOptions splittingGroupingOptions = options as SplittingGroupingOptions;
			TimePeriodOptions timePeriodOptions = options as TimePeriodOptions;
			ChooseContactsOptions chooseContactsOptions = options as ChooseContactsOptions;
			SelectColumnsOptions selectColumnsOptions = options as SelectColumnsOptions;
			FinishPageOptions finishPageOptions = options as FinishPageOptions;
			FilesExportOptions filesExportOptions = options as FilesExportOptions;
			MiscOptions miscOptions = options as MiscOptions;
			ViewerExportOptions viewerExportOptions = options as ViewerExportOptions;
			if (targetFormatOptions != null)
			{
				TargetFormat = targetFormatOptions;
			}
			if (styleOptions != null)
			{
				Style = styleOptions;
			}
			if (splittingGroupingOptions != null)
			{
				SplittingGrouping = splittingGroupingOptions;
			}
			if (timePeriodOptions != null)
			{
				TimePeriod = timePeriodOptions;
			}
			if (chooseContactsOptions != null)
			{
				ChosenContacts = chooseContactsOptions;
			}
			if (selectColumnsOptions != null)
			{
				SelectedColumns = selectColumnsOptions;
			}
			if (finishPageOptions != null)
			{
				FinishOptions = finishPageOptions;
			}
			if (filesExportOptions != null)
			{
				FilesOptions = filesExportOptions;
			}
			if (miscOptions != null)
			{
				MiscSettings = miscOptions;
			}
			if (viewerExportOptions != null)
			{
				ViewerExport = viewerExportOptions;
			}
		}
	}
	/// <summary>
	/// Not a protobuf contract, and IsEnabled starts true for every new instance.
	/// </summary>
	public sealed class TargetFolderOptions : BaseOptions, IReportOptions
	{
		[NonSerialized]
		internal string cachedKey;

		private string targetFolder;

		public Phase Link;

		public bool IsEnabled = true;

		public string TargetFolder
		{
			get
			{
				return targetFolder;
			}
			set
			{
				targetFolder = value;
			}
		}
	}
	public sealed class ExportTargetFolderFormOptions : BaseWindowOptions
	{
		[NonSerialized]
		internal string folderFormNote;

		/// <summary>
		/// Passes false to the base constructor.
		/// </summary>
		public ExportTargetFolderFormOptions()
			: base(false)
		{
		}
	}
	[ProtoContract]
	[Serializable]
	public sealed class StyleOptions : BaseOptions
	{
		[NonSerialized]
		internal string styleNote;

		/// <summary>
		/// Equal to the literals used by the constructor and FillMissingDefaults.
		/// </summary>
		public const float DefaultFontSize = 10f;

		public const string DefaultFontName = "Segoe UI";

		[ProtoMember(1, Name = "NoLogo")]
		public bool NoLogo;

		[ProtoMember(2, Name = "LogoPath")]
		public string LogoPath;

		[ProtoMember(3, Name = "Bold")]
		public bool Bold;

		[ProtoMember(4, Name = "Italic")]
		public bool Italic;

		[ProtoMember(5, Name = "FontName")]
		public string FontName;

		[ProtoMember(6, Name = "FontSize")]
		public float FontSize;

		[ProtoMember(7, Name = "Strikeout")]
		public bool Strikeout;

		[ProtoMember(8, Name = "Underline")]
		public bool Underline;

		/// <summary>
		/// A value of 0 counts as unset and is overwritten by FillMissingDefaults.
		/// </summary>
		[ProtoMember(9, Name = "Color")]
		public int Color;

		/// <summary>
		/// Marking this constructor obsolete with error set to true blocks direct calls at compile
		/// time, while the serializer can still reach it through reflection. It chains to
		/// this(false), so no defaults are applied and fields keep what the data supplies.
		/// </summary>
		[Obsolete("Serialization usage only", true)]
		public StyleOptions()
			: this(false)
		{
		}

		public StyleOptions(bool useDefaults)
			: base(useDefaults)
		{
			// With false, FontName stays null, FontSize 0 and Color 0 until FillMissingDefaults
			// fills them.
			if (useDefaults)
			{
				FontName = "Segoe UI";
				FontSize = 10f;
				Color = -16777216;
			}
		}

		/// <summary>
		/// Treats an empty or null name, a size of exactly 0 and a color of 0 as missing. Other
		/// values, including negative sizes, are kept.
		/// </summary>
		public void FillMissingDefaults()
		{
			if (string.IsNullOrEmpty(FontName))
			{
				FontName = "Segoe UI";
			}
			// Exact comparison: a stored 0 becomes 10, while 0.5 is left unchanged.
			if (FontSize == 0f)
			{
				FontSize = 10f;
			}
			if (Color == 0)
			{
				Color = -16777216;
			}
		}
	}
	[ProtoContract]
	[Serializable]
	public sealed class MiscOptions : BaseOptions
	{
		private bool areItemsHeterogeneous;

		private bool isTaskLogReport;

		[NonSerialized]
		internal string miscNote;

		/// <summary>
		/// The attribute is on the property, so the serializer reads and writes through the
		/// accessors into the private field.
		/// </summary>
		[ProtoMember(1, Name = "AreItemsHeterogeneous")]
		public bool AreItemsHeterogeneous
		{
			get
			{
				return areItemsHeterogeneous;
			}
			set
			{
				areItemsHeterogeneous = value;
			}
		}

		[ProtoMember(2, Name = "IsTaskLogReport")]
		public bool IsTaskLogReport
		{
			get
			{
				return isTaskLogReport;
			}
			set
			{
				isTaskLogReport = value;
			}
		}

		[Obsolete("Serialization usage only", true)]
		public MiscOptions()
			: this(false)
		{
		}

		public MiscOptions(bool useDefaults)
			: base(useDefaults)
		{
		}
	}
	[ProtoContract]
	[Serializable]
	public sealed class SelectColumnsOptions : BaseOptions
	{
		private string serializedColumnsOptions;

		[NonSerialized]
		internal string columnsNote;

		[ProtoMember(1, Name = "SerializedColumnsOptions")]
		public string SerializedColumnsOptions
		{
			get
			{
				return serializedColumnsOptions;
			}
			set
			{
				serializedColumnsOptions = value;
			}
		}

		[Obsolete("Serialization usage only", true)]
		public SelectColumnsOptions()
			: this(false)
		{
		}

		public SelectColumnsOptions(bool useDefaults)
			: base(useDefaults)
		{
		}

		/// <summary>
		/// Stores the given string as-is without applying defaults. A null argument leaves the
		/// property null.
		/// </summary>
		public SelectColumnsOptions(string columnsOptions)
			: base(false)
		{
			SerializedColumnsOptions = columnsOptions;
		}
	}
	[ProtoContract]
	[Serializable]
	public sealed class ViewerExportOptions : BaseOptions
	{
		private string filePath;

		[NonSerialized]
		internal string cachedHint;

		[ProtoMember(1, Name = "FilePath")]
		public string FilePath
		{
			get
			{
				return filePath;
			}
			set
			{
				filePath = value;
			}
		}

		[Obsolete("Serialization usage only", true)]
		public ViewerExportOptions()
			: this(false)
		{
		}

		public ViewerExportOptions(bool useDefaults)
			: base(useDefaults)
		{
		}

		/// <summary>
		/// Chains to the parameterless base constructor rather than base(useDefaults), then sets
		/// the path.
		/// </summary>
		public ViewerExportOptions(string path)
		{
			FilePath = path;
		}
	}
}
