namespace EvidenceCenter.Base.UI.Options.Reports
{
    public enum TimePeriod
    {
        AllHistory,
        LastDay,
        LastMonth,
        LastWeek,
        LastYear,
        SelectedDates
    }
}
