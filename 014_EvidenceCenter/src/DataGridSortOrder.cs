using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList;

/// <summary>
/// The sort order of a data grid, by which an exportable entity reads and compares its rows.
/// </summary>
public class DataGridSortOrder : ISortOrder
{
}
