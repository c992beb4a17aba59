namespace EvidenceCenter.Base.SystemConfiguration
{
    public enum Severity2
    {
        Fatal,
        Info,
        Warning
    }
}
