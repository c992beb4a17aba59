namespace EvidenceCenter.Base.Search
{
    public enum Okato
    {
        Unknown
    }
}
