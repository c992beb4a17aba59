namespace EvidenceCenter.Base.UI.Options.Reports
{
    public enum GroupingType
    {
        None,
        DoNotGroup
    }
}
