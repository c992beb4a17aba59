/*
 * Maps a user to a row of the Users table using unqualified column names. The static constructor
 * builds a load list of Id then Name and a store list of Name only. InitializeByReader fills an
 * instance from a data reader, and GetValuesToStore returns values in the store list's order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvidenceCenter.Database;

public class UserRecord : IDbRecord, IRecordInitializer<UserRecord>, IIdentified2
{
  public const string IdColumnName = "Id";
  private const string NameColumnName = "Name";
  private static readonly String[] fieldsToStore;
  private static readonly String[] fieldsToLoad;
  private int id;
  private string name;
  private readonly string sliceCriterion;
  [NonSerialized] internal string qualifiedCache;

  public string IdNameQualified
  {
    get
    {
      // With the fixed table name this is always "Users.".
      return TableName + '.';
    }
  }

  public IList<string> GetFieldsToLoad(DbEngine dbEngine)
  {
    return fieldsToLoad;
  }

  public IList<string> GetFieldsToStore(DbEngine dbEngine)
  {
    return fieldsToStore;
  }

  public string TableName
  {
    get
    {
      return "Users";
    }
  }

  public int Id
  {
    get
    {
      return id;
    }
    set
    {
      id = value;
    }
  }

  public string Name()
  {
    return name;
  }

  public void SetName(string value)
  {
    name = value;
  }

  public string SliceCriterion
  {
    get
    {
      return sliceCriterion;
    }
  }

  public IList<object> GetValuesToStore(DbEngine dbEngine)
  {
    // One value, matching by position the single entry in fieldsToStore.
    return new List<object> { Name() };
  }

  public UserRecord InitializeByReader
  (DbEngine dbEngine, IDataReader reader, object additionalArg)
  {
    // Column names here must match the load list, otherwise the reader lookup would not find them.
    Id = DataReaderExtensions2.GetInt(reader, "Id");
    SetName(DataReaderExtensions2.GetString(reader, "Name"));
    return this;
  }

  public UserRecord() { sliceCriterion = ""; }

  static UserRecord()
  {
    fieldsToStore = new [] { "Name" };
    // Yields { "Id", "Name" }; Id is read but never stored.
    fieldsToLoad = Enumerable.ToArray(Enumerable.Concat(new [] { "Id" }, fieldsToStore));
  }
}
