using Fennetor.Core.DataModel.Disk;

/// <summary>
/// The source a master-detail entity's rows were found in (a profile or a data source).
/// </summary>
public interface IMasterDetailEntityParent
{
  /// <summary>
  /// The device the source lies on; null when it is not known.
  /// </summary>
  IDevice Disk { get; }
}
