/*
 * Stores report output settings as protobuf fields with fixed tags. Encoding and orientation are
 * kept as raw ints behind typed properties marked XmlIgnore, so both serializers persist numbers.
 * Read-only flags derive format traits from Format alone. Default values are applied only when the
 * bool constructor gets true.
 */
using System;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;
namespace EvidenceCenter.Base.UI.Options.Reports
{
	[ProtoContract]
	[Serializable]
	public sealed class TargetFormatOptions : BaseOptions
	{
		[ProtoMember(1, Name = "Format")]
		public TargetFormatEnum Format;

		[ProtoMember(3, Name = "Sorting")]
		public TargetSortingEnum Sorting;

		[ProtoMember(4, Name = "CodePage")]
		public int CodePage;

		[ProtoMember(5, Name = "HeaderMessage")]
		public string HeaderMessage;

		[ProtoMember(6, Name = "FooterMessage")]
		public string FooterMessage;

		[NonSerialized]
		internal string ReservedText = null;

		[ProtoMember(7, Name = "DateFormat")]
		[Obsolete("Use global options instead")]
		public string DateFormat;

		[Obsolete("Use global options instead")]
		[ProtoMember(8, Name = "TimeFormat")]
		public string TimeFormat;

		[ProtoMember(9, Name = "StoreOrientation")]
		public int StoreOrientation;

		[ProtoMember(10, Name = "DataCount")]
		public int DataCount;

		[ProtoMember(11, Name = "IncludeDeviceProperties")]
		[DefaultValue(true)]
		public bool IncludeDeviceProperties = true;

		/// <summary>
		/// Reading turns CodePage back into an Encoding through GetEncoding, so a zero or unknown
		/// page yields the application default instead of failing.
		/// </summary>
		[XmlIgnore]
		public Encoding Encoding
		{
			get
			{
				return GetEncoding(CodePage);
			}
			set
			{
				CodePage = value.CodePage;
			}
		}

		/// <summary>
		/// The int is cast with no range check, so any stored number comes back as an Orientation
		/// value.
		/// </summary>
		[XmlIgnore]
		public Orientation PageOrientation
		{
			get
			{
				return (Orientation)StoreOrientation;
			}
			set
			{
				StoreOrientation = (int)value;
			}
		}

		[XmlIgnore]
		public bool SortAscending => Sorting == TargetSortingEnum.Ascending;

		[Obsolete("Use global options instead")]
		public string DateTimeFormat => DateFormat + " " + TimeFormat;

		/// <summary>
		/// Nine formats count as text; Html and any other value fall to false.
		/// </summary>
		public bool IsTextFormat
		{
			get
			{
				switch (Format)
				{
				case TargetFormatEnum.Text:
				case TargetFormatEnum.Xml:
				case TargetFormatEnum.Csv:
				case TargetFormatEnum.Eml:
				case TargetFormatEnum.Kml:
				case TargetFormatEnum.Vics13:
				case TargetFormatEnum.Vics20:
				case TargetFormatEnum.S21:
				case TargetFormatEnum.Rsmf:
					return true;
				default:
					return false;
				}
			}
		}

		/// <summary>
		/// These three formats are also in the text list above, so each of them is both text and
		/// fixed-column.
		/// </summary>
		public bool IsFixedColumnSetFormat
		{
			get
			{
				switch (Format)
				{
				case TargetFormatEnum.Vics13:
				case TargetFormatEnum.Vics20:
				case TargetFormatEnum.S21:
					return true;
				default:
					return false;
				}
			}
		}

		/// <summary>
		/// Only Eml and Csv give true: Eml returns at the final line, Csv passes the inner
		/// comparison, and every other format fails it.
		/// </summary>
		public bool MultipleFiles
		{
			get
			{
				if (Format != TargetFormatEnum.Eml)
				{
					return Format == TargetFormatEnum.Csv;
				}
				return true;
			}
		}

		/// <summary>
		/// The error-level Obsolete blocks direct calls in code, while serializers can still reach
		/// it by reflection. It passes false, so none of the defaults below are set.
		/// </summary>
		[Obsolete("Serialization usage only", true)]
		public TargetFormatOptions()
			: this(fromSerializer: false)
		{
		}

		public TargetFormatOptions(bool fromSerializer)
			: base(fromSerializer)
		{
			if (fromSerializer)
			{
				Format = TargetFormatEnum.Html;
				Sorting = TargetSortingEnum.Ascending;
				// The chained assignment sets both messages to the empty string.
				HeaderMessage = (FooterMessage = string.Empty);
				// The patterns come from the current culture when the object is built, so they can
				// differ between machines.
				DateTimeFormatInfo dateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat;
				DateFormat = dateTimeFormat.ShortDatePattern;
				TimeFormat = dateTimeFormat.LongTimePattern;
				IncludeDeviceProperties = true;
			}
		}

		/// <summary>
		/// Sorting and both messages keep their field defaults here, with the messages null.
		/// IncludeDeviceProperties is still true from its initializer.
		/// </summary>
		public TargetFormatOptions(TargetFormatEnum format)
		{
			Format = format;
			DateTimeFormatInfo dateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat;
			DateFormat = dateTimeFormat.ShortDatePattern;
			TimeFormat = dateTimeFormat.LongTimePattern;
			StoreOrientation = 0;
		}

		/// <summary>
		/// Zero means "use the default". A page that Encoding.GetEncoding rejects is caught and
		/// also mapped to the default, so callers never see an exception. For example, 65001
		/// returns UTF-8.
		/// </summary>
		private static Encoding GetEncoding(int codePage)
		{
			Encoding result;
			if (codePage == 0)
			{
				return AppServices.DefaultEncoding();
			}
			try
			{
				result = Encoding.GetEncoding(codePage);
			}
			catch (Exception)
			{
				result = AppServices.DefaultEncoding();
			}
			return result;
		}
	}
}
