using System.Collections.Generic;
using EvidenceCenter.DataModel.SimpleFilters.Base;
using EvidenceCenter.Ui.Controller;
using EvidenceCenter.Ui.Controller.Filters;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.Selection;

/// <summary>
/// A data source that is both a keyed item and an exportable table.
/// </summary>
public interface IMasterDetailEntity : IKeyAbstraction, IExportableEntity
{
  /// <summary> Returns filter that were set up in the query </summary>
  string GetMasterSqlSliceCriteria();

  /// <summary> Получить количество отфильтрованных элементов </summary>
  /// <returns> Returns items count </returns>
  int GetMasterDetailItemsCount();

  /// <summary> Ищет модельный объект по его Id</summary>
  /// <returns> Returns model object corresponding to the identifier </returns>
  IKeyAbstraction FindDetailEntityById(int id);

  /// <summary>
  /// By individual requests getting all items. Filtering might be not supported or not used.
  /// For search etc...
  /// </summary>
  IEnumerable<object> AllDetailItemsFiltered { get; }

  /// <summary>
  /// Counts the items that come before propertyValue in the given direction. The result can serve
  /// as a row index when locating keyAbstraction in a sorted list.
  /// </summary>
  int CountItemsBefore(object propertyValue, IReadOnlyCollection<string> properties, IKeyAbstraction keyAbstraction, bool isAscending);

  /// <summary> Строка формата для отображения количества элементов на вкладке </summary>
  string ItemsCountFormat { get; }

  /// <summary> Возвращает строку с описанием элемента списка, только для текста </summary>
  string GetDetailItemText(object detailItem);

  /// <summary> Возвращает объект, содержащий свойства элемента списка </summary>
  IItemProperties GetDetailItemProperties(IEnumerable<object> detailItems);

  /// <summary>
  /// Appends to an existing menu, while BuildMasterContextMenu returns new items.
  /// </summary>
  void AddDetailContextMenuItems(IContextMenuStripModel contextMenu, IContextMenuHost host, IUiApplicationController appUI);

  IEnumerable<IContextMenuItemModel> BuildMasterContextMenu(IUiApplicationController appUI, IMasterDetailEntity dataSource, ViewType viewType);

  /// <summary>
  /// Criterion types that could be combined with Bookmarks criterion for this ME.
  /// </summary>
  IReadOnlyCollection<AtomicCriterionType> SupportedCriterionTypes { get; }

  /// <summary>
  /// Criterions to apply as standard filter
  /// </summary>
  IEnumerable<IAtomicCriterion> AtomicFilters{ get; }

  /// <summary>
  /// If the details list here supports bookmark transfer
  /// </summary>
  bool DetailItemCanBeBookmarked { get; }

  /// <summary>
  /// If the details list here supports report receiving
  /// </summary>
  bool DetailItemCanBeReported { get; }

  /// <summary>
  /// Settable, so the origin of the selection can be reassigned after creation.
  /// </summary>
  SelectionTarget Origin { get; set; }
  bool DetailItemCanBeShownOnMaps { get; }
  bool HasFilters { get; }
  string IconName { get; }
  string TypeName { get; }

  /// <summary>
  /// Sort order used when the user has chosen none.
  /// </summary>
  DataGridSortOrder NaturalSortOrder { get; }

  /// <summary>
  /// What the entity's rows were found in; the export reads the device from it. Null when the
  /// entity belongs to no single source.
  /// </summary>
  IMasterDetailEntityParent Parent { get; }
}
