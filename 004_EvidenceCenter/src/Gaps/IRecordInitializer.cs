using System.Data;
using EvidenceCenter.Database;

/// <summary>Fills a record from the current row of a reader.</summary>
public interface IRecordInitializer<out T>
{
    T InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg);
}
