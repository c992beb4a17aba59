using System.Data;

/// <summary>
/// Buffers rows and writes them in the caller's transaction; IsReady tells whether anything is
/// buffered, so an empty writer is skipped.
/// </summary>
public interface ITransactionWriter
{
    bool IsReady();

    void Persist(IDatabaseSession session, IDbTransaction transaction);
}
