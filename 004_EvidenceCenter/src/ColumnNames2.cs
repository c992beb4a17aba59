/// <summary>
/// Artifact constants
/// </summary>
public static class ColumnNames2
{
  /// <summary>
  /// Artifact Id column
  /// </summary>
  public const string IdColumn = @"Id";
  /// <summary>
  /// Artifact DiskId column
  /// </summary>
  public const string DiskIdColumn = @"DiskId";
  /// <summary>
  /// Artifact ProfileId column
  /// </summary>
  public const string ProfileIdColumn = @"ProfileId";
  /// <summary>
  /// Artifact ArtifactPath column
  /// </summary>
  public const string ArtifactPathColumn = @"ArtifactPath";
  /// <summary>
  /// Artifact DeletedStatus column
  /// </summary>
  public const string DeletedStatusColumn = @"DeletedStatus";
  /// <summary>
  /// Artifact Id condition
  /// </summary>
  public const string IdWhereClause = @"Id = @Id";
  /// <summary>
  /// Unique column for saving
  /// </summary>
  /// <param name="table">Table name</param>
  public static string QualifyIdColumn(string table)
  {
    // Prefixing the table name keeps Id unambiguous when several joined tables have an Id column,
    // e.g. "Artifacts" gives "Artifacts.Id".
    return table + @"." + IdColumn;
  }
}
