/*
 * The host that a context menu is built against, as passed to
 * IMasterDetailEntity.AddDetailContextMenuItems. It can add its own items to the menu. It exposes
 * the selection, item list, export provider, a data-provider factory and the current sort order,
 * plus flags that govern which actions apply, such as bookmarking, reporting and maps.
 */
using System;
using EvidenceCenter.Tasks.Export.DataProvider;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList;

public interface IContextMenuHost
{
  void AddExtraContextMenuItems(IContextMenuStripModel menu);

  IKeyAbstraction SingleSelectedItem { get; }
  IExportDataProvider ExportDataProvider { get; }
  IItemList ItemList { get; }
  /// <summary>
  /// Held as a delegate, so an IItemListDataProvider is obtained by invoking it rather than read as
  /// a stored instance.
  /// </summary>
  Func<IItemListDataProvider> CreateDataProvider { get; }
  DataGridSortOrder CurrentSortOrder { get; }

  bool CanBeBookmarked { get; }
  bool IsBookmarkView { get; }
  bool IsIncidentView { get; }
  bool CanBeReported { get; }

  bool CanBeShownOnMaps { get; }

  bool HasCheckedItems { get; }
  bool HasSelectedItems { get; }
  IUiApplicationController AppUi { get; }
}
