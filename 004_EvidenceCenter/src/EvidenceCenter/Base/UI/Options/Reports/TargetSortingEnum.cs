namespace EvidenceCenter.Base.UI.Options.Reports
{
    public enum TargetSortingEnum
    {
        Ascending,
        Original
    }
}
