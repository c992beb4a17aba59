namespace EvidenceCenter.Base.UI.Options.Reports
{
    public enum SplittingType
    {
        DoNotSplit
    }
}
