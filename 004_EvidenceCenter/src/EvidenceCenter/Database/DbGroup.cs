namespace EvidenceCenter.Database
{
    /// <summary>The database (session) of a case that a record is stored in.</summary>
    public enum DbGroup
    {
        None,
        Main,
        Timeline,
        Carved,
        Mail,
        Tasks,
        Aggregate,
        Social,
        IMAGE
    }
}
