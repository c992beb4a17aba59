/*
 * Read-only holder: type becomes the day offset, dt the start date, dta the end date, and tmza the
 * text, which defaults to empty.
 */
using System;

public class DateInfo {
	private readonly int dayOffset;
	private readonly DateTime? startDate;
	private readonly DateTime? endDate;
	private readonly string text;

	public DateInfo(int type, DateTime? dt, DateTime? dta, string tmza ="") {
		dayOffset = type;
		endDate = dta;
		startDate = dt;
		text = tmza;
	}
	public int DayOffset()=> this.dayOffset;
    public DateTime? StartDate()=> this.startDate;
    public DateTime? EndDate()=> this.endDate;
    public string Text()=> this.text;
}
