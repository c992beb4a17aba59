namespace EvidenceCenter.Base.UI.Options
{
    public enum ToggleKind
    {
        Enabled
    }
}
