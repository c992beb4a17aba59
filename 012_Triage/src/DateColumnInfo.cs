/*
 * Marks the column as calculated and turns a DateInfo into cell text or a single date.
 */
using System;
using EvidenceCenter.Base.Time;
using EvidenceCenter.Forms.MainForm;

public class DateColumnInfo<T> : ItemListColumnInfo<T> {
	public override bool IsCalculatedValue {
		get {
			return true;
		}
	}
	public DateColumnInfo(Guid columnId, string headerText, string orderProperty, Func<T, object> getterFunc) : base(columnId, headerText, orderProperty, getterFunc) {
	}

	public DateColumnInfo(Guid columnId, string cellType, bool valueIsCalculated, int columnSize, string alignment, Func<T, object> getterFunc, Func<T, object> tooltipGetterFunc = null) : base(columnId, cellType, valueIsCalculated, columnSize, alignment, getterFunc, tooltipGetterFunc) {
	}

	private static string FormatDates(DateInfo info) {
		if (info == null) {
			return null;
		}
		DateTime? endDate = info.EndDate();
		DateTime? startDate = info.StartDate();
		// If the end date is missing or default, only the start date is formatted, and the
		// DateInfo text goes to the formatter.
		if (!endDate.HasValue || TimeFormatHelper.IsDefault(endDate)) {
			return DateFormatter.FormatDate(startDate, info.Text());
		}
		if (!startDate.HasValue || TimeFormatHelper.IsDefault(startDate)) {
			// A missing start date is derived from the day offset and end date; if the result is
			// still default, it is formatted alone.
			startDate = CaseTimeHelper.ToZonedDateTime(info.DayOffset(), endDate);
			if (TimeFormatHelper.IsDefault(startDate)) {
				return DateFormatter.FormatDate(startDate, info.Text());
			}
		}
		TimeZoneInfo timeZone = CaseTimeHelper.GetCaseTimeZone(info.DayOffset());
		// If the day offset gives no zone, the current session's zone is used; the zone name can
		// still end up null.
		if (timeZone == null) {
			IHistoryRecord caseInfo = AppServices.CurrentSession;
			timeZone = caseInfo != null ? caseInfo.TimeZone() : null;
		}
		string timeZoneName = timeZone != null ? timeZone.DisplayName : null;
		string endText = DateFormatter.FormatDate(endDate, "");
		return ColumnFormatter.FormatCell(DateFormatter.FormatDate(startDate, ""), endText, timeZoneName);
	}

	private static DateTime? GetDateValue(DateInfo info) {
		DateTime? endDate = info != null ? info.EndDate() : null;
		// The end date is preferred; otherwise the start date is returned, or null when info is
		// null.
		if (endDate.HasValue && !TimeFormatHelper.IsDefault(endDate)) {
			return endDate;
		}
		return info != null ? info.StartDate() : null;
	}
}
