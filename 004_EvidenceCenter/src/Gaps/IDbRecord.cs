using System.Collections.Generic;
using EvidenceCenter.Database;

/// <summary>A row of a table: its name, its id and the columns and values it stores.</summary>
public interface IDbRecord
{
    int Id { get; set; }

    string TableName { get; }

    string IdNameQualified { get; }

    string SliceCriterion { get; }

    IList<string> GetFieldsToLoad(DbEngine dbEngine);

    IList<string> GetFieldsToStore(DbEngine dbEngine);

    IList<object> GetValuesToStore(DbEngine dbEngine);
}
