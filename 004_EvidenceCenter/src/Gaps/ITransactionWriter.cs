using System.Data;

/// <summary>
/// A store of pending records that the evidence writer saves into the case database in one
/// transaction; it has nothing to write until it is ready.
/// </summary>
public interface ITransactionWriter
{
    bool IsReady();

    void Persist(IDatabaseSession session, IDbTransaction transaction);
}
