namespace EvidenceCenter.Database.Interface
{
    /// <summary>
    /// The open case database as the view models reach it.
    /// </summary>
    public interface IDatabase
    {
        IDatabaseModels ModelHelper { get; }
    }
}
