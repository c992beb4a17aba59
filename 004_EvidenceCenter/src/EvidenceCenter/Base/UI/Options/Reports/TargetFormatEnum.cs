namespace EvidenceCenter.Base.UI.Options.Reports
{
    public enum TargetFormatEnum
    {
        CaseReportAndAttachments,
        Csv,
        Eml,
        Html,
        Kml,
        Rsmf,
        S21,
        Text,
        Vics13,
        Vics20,
        Xml
    }
}
