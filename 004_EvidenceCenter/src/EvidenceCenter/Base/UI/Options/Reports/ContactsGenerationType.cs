namespace EvidenceCenter.Base.UI.Options.Reports
{
    public enum ContactsGenerationType
    {
        All
    }
}
