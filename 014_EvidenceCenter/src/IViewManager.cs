/*
 * Central control of the application's views. It shows and activates views by type or by selection
 * target, and reacts to case events such as filling, closing, search completion, and a data source
 * being deleted or given its password. It toggles duplicate hiding per partition, opens items in
 * the hex, SQLite, registry and plist viewers, and reloads item lists. It also saves, restores and
 * resets the dock layout, and exposes the map, media player, task manager, dock manager and
 * connection graph.
 */
using System.Threading.Tasks;
using EvidenceCenter.Options;
using EvidenceCenter.Tasks.Export.DataProvider;
using EvidenceCenter.Ui.Controller;
using EvidenceCenter.Ui.Controller.TaskManager;
using EvidenceCenter.ViewDataProvider.Interfaces.Data;
using EvidenceCenter.ViewDataProvider.Interfaces.NativeViewers;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Selection;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;

public interface IViewManager : ICoreCommon, EvidenceCenter.ITasksProgressPresenter
{
  IMapBrowser MapsView { get; }
  IMediaPlayerViewModel MediaPlayer { get; }

  void ShowMainPanel();

  /// <summary>
  /// Управление видом дерева объектов и списков датасоурсов
  /// </summary>
  /// <param name="viewType">Тип вывода дерева</param>
  /// <param name="toSelect">Активизировать вид</param>
  /// <remarks>в данный момент позволяет выбрать один из вариантов списков</remarks>
  void ShowView(ViewType viewType, bool toSelect = true);

  /// <summary>
  /// Two overloads pick the view either by its view type or by a selection target.
  /// </summary>
  void ActivateView(ViewType viewType);
  void ActivateView(SelectionTarget selectionTarget);
  bool IsViewVisible(ViewType viewType);
  ViewType GetActivatedView();

  ITaskManagerView TaskManagerView { get; } 

  void OnFillCase(ICase currentCase);
  void OnCloseCaseUnsafe(IOperationNotifier closeCaseNotif, string message);
  void OnSearchCompleted(ISearchRequest2 request);
  void OnDataSourceDeletedFromCaseTree(IDiskRoot disk);
  void OnDataSourceCorrectPasswordSet(IDiskRoot disk);

  /// <summary>
  /// Checked per partition; HideDuplicates and ShowDuplicates receive that partition as a snapshot.
  /// </summary>
  bool IsHidingDuplicatesEnabled(IPartition partition);
  void HideDuplicates(IPartition snapshot);
  void ShowDuplicates(IPartition snapshot);
  void BeforeAppClose();
  /// <summary>
  /// Both arguments default to null, like those of the SQLite, registry and plist variants below.
  /// </summary>
  void OpenFileAndShowInHex(IItemProperties properties = null, IViewerSelection selection = null);
  /// <summary>
  /// Opens one named stream of the item, picked by name and numeric attribute id, rather than the
  /// whole file.
  /// </summary>
  void OpenStreamAndShowInHex(IItemProperties properties, string streamName, ushort attributeId);

  void OpenFileAndShowInSqliteViewer(IItemProperties properties = null, IViewerSelection selection = null);
  void OpenFileAndShowInRegistryView(IItemProperties properties = null, IViewerSelection selection = null);
  void OpenFileAndShowInPlistView(IItemProperties properties = null, IViewerSelection selection = null);
  void OpenInDashboardPanel(RecentCaseOptions recentCaseOptions);

  void ReloadAllItemLists();
  void ReloadBookmarkableItemLists();

  /// <summary>
  /// Handles a single view type and returns void, so callers cannot await its completion.
  /// </summary>
  void ReloadItemListAsync(ViewType viewType);
  CaseExplorerPerformanceData PerformanceData { get; }
  IDockManager DockManager { get; }
  IConnectionGraphController ConnectionGraphController { get; }
  bool IsLayoutRestoredFromOptions { get; }
  IExportDataProvider ExportDataProvider { get; }

  ITaskManagerViewController TaskViewController { get; }

  /// <summary>
  /// Returns a Task, so callers can await both the settings load and the restore of the last opened
  /// tab.
  /// </summary>
  Task LoadCaseUiSettingsAndRestoreLastOpenedTabAsync();

  void RestoreDockControlLayout();
  /// <summary>
  /// Saving is the only layout operation here that returns a Task; restoring and both resets are
  /// synchronous.
  /// </summary>
  Task SaveDockControlLayoutAsync();
  void ResetDockControlLayout();
  void ResetDockControlLayoutToDefault();
}
