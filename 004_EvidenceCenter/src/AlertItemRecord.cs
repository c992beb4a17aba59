/*
 * Maps one row of an alert-item table to a mutable record and back, and offers static helpers that
 * count and delete such rows. InitializeByReader fills the id and six integer properties from a
 * data reader. GetFieldsToStore and GetValuesToStore return parallel lists for writing, and
 * GetFieldsToLoad extends the store list by one name for reading. The static deletes build a where
 * clause, skip non-positive values and pass the clause to the model helper from
 * AppServices.GetNetworkFilter(), with or without a caller's transaction.
 */
using System;
using System.Collections.Generic;
using EvidenceCenter.Database;
using System.Data;

/// <summary>
/// Alert entry for alert item.
/// </summary>
public sealed class AlertItemRecord : IRecordInitializer<AlertItemRecord>, IDbRecord
{
  /// <summary>
  /// Name of database field to store Profile ID.
  /// </summary>
  public const string ProfileIdColumn = "ProfileId";
  private int _ProfileId;
  /// <summary>
  /// Name of database field to store Disk ID.
  /// </summary>
  public const string DiskIdColumn = "DiskId";
  private int _DiskId;
  /// <summary>
  /// Name of database field to store Alert Index ID.
  /// </summary>
  public const string AlertIndexIdColumn = "AlertIndexId";
  private int _AlertIndexId;
  /// <summary>
  /// Name of database field to store Original Item Type ID.
  /// </summary>
  public const string OriginalItemTypeIdColumn = "OriginalItemTypeId";
  private int _OriginalItemTypeId;
  /// <summary>
  /// Name of database field to store Original Item ID.
  /// </summary>
  public const string OriginalItemIdColumn = "OriginalItemId";
  private int _OriginalItemId;
  /// <summary>
  /// Name of database field to store Count of items for this alert.
  /// </summary>
  public const string CountColumn = "Count";
  private int _Count;
  /// <summary>
  /// Name of database field to store the cross-case alert item count.
  /// </summary>
  public const string CrossCaseAlertItemCountColumn = "CrossCaseAlertItemCount";
  /// <summary>
  /// Row id, filled by InitializeByReader and the Id property; GetValuesToStore leaves it out, so a
  /// store call never writes it.
  /// </summary>
  private int _Id;
  /// <summary>
  /// Internal text cache that nothing in this class reads or writes; the attribute keeps it out of
  /// field-based serialization.
  /// </summary>
  [NonSerialized]
  internal string cachedText;
  public int ProfileNumber
  {
    get
    {
      return this._ProfileId;
    }
    set
    {
      this._ProfileId = value;
    }
  }
  public int DiskNumber
  {
    get
    {
      return this._DiskId;
    }
    set
    {
      this._DiskId = value;
    }
  }
  public int AlertIndex
  {
    get
    {
      return this._AlertIndexId;
    }
    set
    {
      this._AlertIndexId = value;
    }
  }
  public int OriginalItemType
  {
    get
    {
      return this._OriginalItemTypeId;
    }
    set
    {
      this._OriginalItemTypeId = value;
    }
  }
  public int ItemId
  {
    get
    {
      return this._OriginalItemId;
    }
    set
    {
      this._OriginalItemId = value;
    }
  }
  public int ItemCount
  {
    get
    {
      return this._Count;
    }
    set
    {
      this._Count = value;
    }
  }
  /// <summary>
  /// Reads seven integers by column name, the id first and then the six properties, from a reader
  /// already positioned on a row. dbEngine and additionalArg are not used. It returns this, so one
  /// instance can be reused for each row.
  /// </summary>
  public AlertItemRecord InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg)
  {
    Id = DataReaderExtensions2.GetInt(reader, EvidenceCenter.Properties.Resources.StatString);
    ProfileNumber = DataReaderExtensions2.GetInt(reader, EvidenceCenter.Properties.Resources.StatString);
    DiskNumber = DataReaderExtensions2.GetInt(reader, EvidenceCenter.Properties.Resources.StatString);
    AlertIndex = DataReaderExtensions2.GetInt(reader, EvidenceCenter.Properties.Resources.StatString);
    OriginalItemType = DataReaderExtensions2.GetInt(reader, EvidenceCenter.Properties.Resources.StatString);
    ItemId = DataReaderExtensions2.GetInt(reader, EvidenceCenter.Properties.Resources.StatString);
    ItemCount = DataReaderExtensions2.GetInt(reader, EvidenceCenter.Properties.Resources.StatString);
    return this;
  }
  public string TableName
  {
    get { return EvidenceCenter.Properties.Resources.StatString; }
  }
  /// <summary>
  /// Alert entry id in database.
  /// </summary>
  public int Id
  {
    get { return this._Id; }
    set { this._Id = value; }
  }
  public string SliceCriterion { get { return EvidenceCenter.Properties.Resources.StatString; } }
  /// <summary>
  /// Built by joining the table name with a further resource string.
  /// </summary>
  public string IdNameQualified
  {
    get
    {
      return TableName + EvidenceCenter.Properties.Resources.StatString;
    }
  }
  /// <summary>
  /// Returns seven names, the six stored fields followed by one more, so a load reads one column
  /// beyond what a store writes.
  /// </summary>
  public IList<string> GetFieldsToLoad(DbEngine dbEngine)
  {
    return EnumerableExtensions.AppendToArray(GetFieldsToStore(dbEngine), EvidenceCenter.Properties.Resources.StatString);
  }
  public IList<string> GetFieldsToStore(DbEngine dbEngine)
  {
    return new string[]
    {
              EvidenceCenter.Properties.Resources.StatString,
              EvidenceCenter.Properties.Resources.StatString,
              EvidenceCenter.Properties.Resources.StatString,
              EvidenceCenter.Properties.Resources.StatString,
              EvidenceCenter.Properties.Resources.StatString,
              EvidenceCenter.Properties.Resources.StatString
    };
  }
  /// <summary>
  /// Position i here must match position i in GetFieldsToStore; reordering either list writes
  /// values into the wrong columns.
  /// </summary>
  public IList<object> GetValuesToStore(DbEngine dbEngine)
  {
    return new object[]
    {
              ProfileNumber,
              DiskNumber,
              AlertIndex,
              OriginalItemType,
              ItemId,
              ItemCount
    };
  }
  /// <summary>
  /// Matches rows with an In condition on the given value and returns one scalar through
  /// GetIntByFilter, which runs on a null connection.
  /// </summary>
  public static int CountRows(string value)
  {
    return GetIntByFilter(EvidenceCenter.Properties.Resources.StatString, ResourceLookup.In(EvidenceCenter.Properties.Resources.StatString, value), EvidenceCenter.Properties.Resources.StatString, null);
  }
  /// <summary>
  /// A null profile deletes nothing. Otherwise the profile is cast to IKeyAbstraction, which throws
  /// InvalidCastException if it does not implement that interface, and its Id is used.
  /// </summary>
  public static void DeleteProfile(IDbTransaction transaction, IProfile profile)
  {
    if ((profile == null))
    {
      return;
    }
    DeleteByIdentifier(transaction, ((IKeyAbstraction)profile).Id);
  }
  /// <summary>
  /// Joins two equality conditions with And, so only rows matching both the id and the key type are
  /// removed; unlike the single-field deletes, this one has no guard for non-positive ids.
  /// </summary>
  public static void DeleteByKeyType(int id, KeyAbstractionType keyType)
  {
    DeleteByFilter(ResourceLookup.And(ResourceLookup.Equal(EvidenceCenter.Properties.Resources.StatString, id), ResourceLookup.Equal(EvidenceCenter.Properties.Resources.StatString, (int)keyType)));
  }
  public static void DeleteByIdentifier(IDbTransaction transaction, int id)
  {
    DeleteByFilter(transaction, EvidenceCenter.Properties.Resources.StatString, id);
  }
  public static void DeleteRecordsById(int id)
  {
    DeleteByFilter(EvidenceCenter.Properties.Resources.StatString, id);
  }
  public static void DeleteRecordsByKey(int key)
  {
    DeleteByFilter(EvidenceCenter.Properties.Resources.StatString, key);
  }
  /// <summary>
  /// An id of 0 or below returns early, so that, for example, a value of 0 deletes no rows instead
  /// of matching them.
  /// </summary>
  private static void DeleteByFilter(IDbTransaction transaction, string fieldName, int fieldValue)
  {
    if (fieldValue <= 0)
    {
      return;
    }
    DeleteByFilter(transaction, ResourceLookup.Equal(fieldName, fieldValue));
  }
  private static void DeleteByFilter(string fieldName, int fieldValue)
  {
    if (fieldValue <= 0)
    {
      return;
    }
    DeleteByFilter(ResourceLookup.Equal(fieldName, fieldValue));
  }
  /// <summary>
  /// Runs the delete inside the caller's transaction, so it is committed or rolled back together
  /// with the caller's other work.
  /// </summary>
  private static void DeleteByFilter(IDbTransaction transaction, string whereClause)
  {
    AppServices.GetNetworkFilter().ModelHelper.DeleteWhere(transaction, EvidenceCenter.Properties.Resources.StatString, whereClause);
  }
  /// <summary>
  /// Same delete without a transaction.
  /// </summary>
  private static void DeleteByFilter(string whereClause)
  {
    AppServices.GetNetworkFilter().ModelHelper.DeleteWhere(EvidenceCenter.Properties.Resources.StatString, whereClause);
  }
  private static int GetIntByFilter(string fieldName, string fieldValue, string resultFieldName, IDbConnection connection = null)
  {
    // Wraps the result field name between two resource strings to form the single selected
    // expression.
    string query = AppServices.GetNetworkFilter().QueryFormatter.BuildSelectFrom(fieldName, fieldValue, new string[] { EvidenceCenter.Properties.Resources.StatString + resultFieldName + EvidenceCenter.Properties.Resources.StatString }, -1);
    // ScalarLong returns a long, and the cast to int wraps silently in the default unchecked
    // context when the value exceeds int range.
    return (int)(AppServices.GetNetworkFilter().ModelHelper.ScalarLong(query, connection));
  }
}
