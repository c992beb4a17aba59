/// <summary>
/// Picks which native viewer fits a file: plist, SQLite or registry, or None when no native viewer
/// applies.
/// </summary>
public enum NativelyVisualizableFileType
{
  None = 0,
  Plist = 1,
  Sqlite = 2,
  Registry = 3,
}
