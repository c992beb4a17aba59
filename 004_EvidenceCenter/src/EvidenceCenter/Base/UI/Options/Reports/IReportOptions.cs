namespace EvidenceCenter.Base.UI.Options.Reports
{
    /// <summary>
    /// Options of a report or export step that writes into a target folder.
    /// </summary>
    public interface IReportOptions
    {
        string TargetFolder { get; set; }
    }
}
