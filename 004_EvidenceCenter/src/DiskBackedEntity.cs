using System;
using System.Collections.Generic;
using System.Data;
using EvidenceCenter.Database;

/// <summary>
/// Represents a database object that's present on the drive
/// </summary>
public abstract class DiskBackedEntity<T> : EntityBase<T> where T : DiskBackedEntity<T>, new() {
  #region Constant Field Names

  /// <summary>
  /// Disk Id field name
  /// </summary>
  public const string DiskIdColumnName = "DiskId";

  #endregion

  private int _diskId;

  /// <summary>
  /// Gets the number of disk
  /// </summary>
  public int GetDiskId() {
    return _diskId;
  }

  /// <summary>
  /// Sets the number of disk
  /// </summary>
  public void SetDiskId(int value) {
    _diskId = value;
  }

  protected override IEnumerable<string> GetSpecificFieldsToStore(DbEngine dbEngine) {
    yield return DiskIdColumnName;
  }

  /// <summary>
  /// Yields the disk number, in step with the single DiskId name above.
  /// </summary>
  protected override IEnumerable<object> GetSpecificValuesToStore(DbEngine dbEngine) {
    yield return GetDiskId();
  }

  /// <summary>
  /// Only DiskId is read here; Id is already set by the base class.
  /// </summary>
  protected override T InitializeSpecificByReader(DbEngine dbEngine, IDataReader reader, object additionalArg) {
    SetDiskId(DataReaderExtensions2.GetInt(reader, DiskIdColumnName));
    // Valid because the constraint makes every instance a T.
    return (T)this;
  }
}
