using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using EvidenceCenter.Database;

/// <summary>
/// Base class for database objects
/// </summary>
public abstract class EntityBase<T> : IDbRecord, IRecordInitializer<T> where T : EntityBase<T>, new() {
  #region Constant Field Names

  /// <summary>
  /// Id field name
  /// </summary>
  public const string IdColumnName = "Id";
  protected const string FalseLiteral = "false";

  #endregion

  private int _id;

  /// <summary>
  /// Gets or sets the unique database id of an object
  /// </summary>
  public int Id { get => _id; set => _id = value; }

  public abstract DbGroup DbGroup { get; }

  public string SliceCriterion => $"{IdColumnName} = @{IdColumnName}";

  public string IdNameQualified => TableName.QuoteIfNeeded() + "." + IdColumnName;

  public abstract string TableName { get; }

  [SuppressMessage("ReSharper", "UnusedParameter.Global")]
  protected virtual IEnumerable<string> GetAdditionalFieldNames(DbEngine dbEngine) {
    yield break;
  }

  /// <summary>
  /// Must yield names in the same order and count as the values from GetSpecificValuesToStore.
  /// </summary>
  protected abstract IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine);
  protected abstract IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine);

  public IList<string> GetFieldsToLoad(DbEngine dbEngine) {
    // The load list is the stored fields, then any extra read-only fields, then Id last; the Id is
    // never part of the store list.
    return GetFieldsToStore(dbEngine).Concat(GetAdditionalFieldNames(dbEngine)).Append(IdColumnName).ToList();
  }

  public IList<string> GetFieldsToStore(DbEngine dbEngine) {
    return GetSpecificFieldsToStore(dbEngine).ToList();
  }

  public IList<object> GetValuesToStore(DbEngine dbEngine) {
    return GetSpecificValuesToStore(dbEngine).ToList();
  }

  /// <summary>
  /// Grabs object's data from the given <see cref="IDataReader"/>
  /// </summary>
  /// <param name="dbEngine">The database engine</param>
  /// <param name="reader">The data reader</param>
  /// <returns>The instance of same <see cref="EntityBase{T}"/> instance</returns>
  public T InitializeByReader(DbEngine dbEngine, IDataReader reader, object additionalArg) {
    // Id is read before the subclass part, which returns the same instance typed as T.
    Id = reader.GetInt(IdColumnName);

    return InitializeSpecificByReader(dbEngine, reader, additionalArg);
  }

  protected abstract T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg);
}
