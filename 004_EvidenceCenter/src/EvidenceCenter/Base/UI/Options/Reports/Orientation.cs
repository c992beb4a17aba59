namespace EvidenceCenter.Base.UI.Options.Reports
{
    public enum Orientation
    {
        Landscape
    }
}
