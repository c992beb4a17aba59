/*
 * Keeps one grid-options entry per settings container, matched by MdeSettingsContainerName.
 * LoadOptions returns an entity's entry, optionally with the sort state saved through the global
 * provider, and Apply merges another collection in place, appending unmatched entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EvidenceCenter.PersistentOptions.ItemsViewOptions;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.Ui.Interface.ItemList;

namespace Fennetor.Ui.ViewDataProvider
{
  [Serializable]
  public class MultiMdeColumnsOptions
  {
    public List<ItemListViewGridOptions> ColumnsOptions;

    public MultiMdeColumnsOptions() {}

    public MultiMdeColumnsOptions(IEnumerable<ItemListViewGridOptions> columnsOptions)
    {
      ColumnsOptions = columnsOptions.ToList();
    }

    public ItemListViewGridOptions LoadOptions(IExportableEntity mde, bool loadSortOrder = false)
    {
      var settingsContainerName = mde.SettingsContainerName;
      var existingOptions = this.GetExistingOptions(settingsContainerName);
      if (!loadSortOrder)
      {
        return existingOptions;
      }

      // Null when there is no provider; with no stored entry these saved options are returned
      // whole, otherwise only the three sort fields are copied onto the stored entry, mutating it.
      ItemListViewGridOptions savedOptions = EvidenceCenterGui.Instance.GridColumnsOptionsProvider?.LoadItemsListOptions(mde, true);
      if (existingOptions == null)
      {
        return savedOptions;
      }

      if (savedOptions != null)
      {
        existingOptions.SortAscending = savedOptions.SortAscending;
        existingOptions.SortingColumnGuid = savedOptions.SortingColumnGuid;
        existingOptions.SortingColumnKey = savedOptions.SortingColumnKey;
      }
      return existingOptions;
    }

    public void Apply(MultiMdeColumnsOptions columnOptions)
    {
      //get options of wanted columns that is not present at existing options
      var columnOptionsToAdd = new List<ItemListViewGridOptions>();
      columnOptions.ColumnsOptions.ForEach(newOptions =>
      {
        ItemListViewGridOptions existingOptions = this.GetExistingOptions(newOptions.MdeSettingsContainerName);
        if (existingOptions != null)
        {
          existingOptions.Merge(newOptions);
        }
        else
        {
          // Unmatched entries are added only after the loop, so they are not merge targets for
          // later incoming entries in the same call.
          columnOptionsToAdd.Add(newOptions);
        }
      });

      ColumnsOptions.AddRange(columnOptionsToAdd);
    }

    /// <summary>
    /// The first entry whose container name equals the given one by ordinal comparison; null when
    /// the list is null or nothing matches.
    /// </summary>
    private ItemListViewGridOptions GetExistingOptions(string settingsContainerName) => this.ColumnsOptions?.FirstOrDefault(existingOptions => existingOptions.MdeSettingsContainerName == settingsContainerName);
  }
}
