using System.Collections.Generic;

/// <summary>
/// A table that can be read page by page for export.
/// </summary>
public interface IExportableEntity : ITable
{
  /// <summary>
  /// Returns items count 
  /// </summary>
  int GetDetailItemsCount();

  /// <summary> Returns id of last item </summary>
  int GetMaxItemId();

  /// <summary>
  /// Returns items from table starting from fromIndex in given order.
  /// </summary>
  IReadOnlyList<object> GetNextItems(int fromIndex, DataGridSortOrder order, int rowsOnPage, int maxId = int.MaxValue);

  /// <summary>
  /// Returns comparer that used in GetNextItems method 
  /// </summary>
  IComparer<object> CreateComparer(DataGridSortOrder order);

  /// <summary>
  /// SettingsContainerName for storing user settings for datasource. Identifies this datasource. 
  /// Null if datasource not valid for storing settings.
  /// </summary>
  string SettingsContainerName { get; }

  /// <summary>
  /// Display name of the column set, kept separate from DisplayName.
  /// </summary>
  string ColumnsSetDisplayName { get; }

  /// <summary>
  /// Serialization information for grid sortOrder 
  /// </summary>
  object SerializationInfo { get; set; }

  string DisplayName { get; }
}
