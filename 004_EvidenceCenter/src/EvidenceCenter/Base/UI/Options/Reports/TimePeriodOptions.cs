/*
 * Describes a report time range as a preset period, with From and To used only for a custom range.
 * ToString turns the choice into an English label.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;
using ProtoBuf;
namespace EvidenceCenter.Base.UI.Options.Reports
{
	[Serializable]
	[ProtoContract]
	public sealed class TimePeriodOptions : BaseOptions
	{
		[NonSerialized]
		internal string CustomLabel = null;

		[XmlElement(Type = typeof(TimePeriod))]
		[ProtoMember(1, Name = "TimePeriod")]
		public TimePeriod TimePeriod;

		[ProtoMember(2, Name = "From")]
		public DateTime From;

		[ProtoMember(3, Name = "To")]
		public DateTime To;

		[Obsolete("Serialization usage only", true)]
		public TimePeriodOptions()
			: this(fromSerializer: false)
		{
		}

		/// <summary>
		/// When fromSerializer is true the period defaults to AllHistory; From and To stay at
		/// DateTime.MinValue.
		/// </summary>
		public TimePeriodOptions(bool fromSerializer)
			: base(fromSerializer)
		{
			if (fromSerializer)
			{
				TimePeriod = TimePeriod.AllHistory;
			}
		}

		public TimePeriodOptions(TimePeriod timePeriod)
		{
			TimePeriod = timePeriod;
		}

		/// <summary>
		/// The dates are not checked, so From may come after To.
		/// </summary>
		public TimePeriodOptions(TimePeriod timePeriod, DateTime from, DateTime to)
		{
			TimePeriod = timePeriod;
			From = from;
			To = to;
		}

		/// <summary>
		/// The labels are fixed English text. InvariantCulture affects only the composed string,
		/// while ToShortDateString still formats each date with the current culture. Any value
		/// without a case throws NotSupportedException.
		/// </summary>
		public override string ToString()
		{
			switch (TimePeriod)
			{
			case TimePeriod.AllHistory:
				return "All history";
			case TimePeriod.LastYear:
				return "Last year";
			case TimePeriod.LastMonth:
				return "Last month";
			case TimePeriod.LastWeek:
				return "Last week";
			case TimePeriod.LastDay:
				return "Last day";
			case TimePeriod.SelectedDates:
				return string.Format(CultureInfo.InvariantCulture, "From {0} to {1}", From.ToShortDateString(), To.ToShortDateString());
			default:
				throw new NotSupportedException("This timePeriod kind is not supported");
			}
		}
	}
}
