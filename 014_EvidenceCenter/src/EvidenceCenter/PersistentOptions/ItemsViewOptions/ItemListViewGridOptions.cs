
/*
 * Holds the persisted layout of one item-list grid: its column options, sort column and direction,
 * and owning settings container. Columns are found by key or name, GetSortOrder turns the stored
 * sort fields into a SortKey, and Merge folds another grid's columns into this one by column key.
 */
using EvidenceCenter.Data.Extensions;

using GridColumnOptions = EvidenceCenter.PersistentOptions.ItemsViewOptions.GridColumnOptions;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace EvidenceCenter.PersistentOptions.ItemsViewOptions
{
  [Serializable]
  public class ItemListViewGridOptions
  {
    public List<GridColumnOptions> ColumnOptions;

    [XmlIgnore]
    public string GridDisplayName { get; set; }

    [XmlIgnore]
    public int FirstReorderableColumnIndex => this.ColumnOptions?.Count(col => col.IsBookmark || col.IsCheckbox) ?? 0;

    public string SortingColumnKey;
    public bool SortAscending;
    public Guid SortingColumnGuid = Guid.Empty;

    public string MdeSettingsContainerName;

    public ItemListViewGridOptions() {}

    public ItemListViewGridOptions(IEnumerable<GridColumnOptions> columnInfos, Func<Guid, bool> columnAvailable = null)
    {
      // A null predicate keeps every column; otherwise only columns whose ColumnKey it accepts are
      // kept, in a new list.
      ColumnOptions = (columnAvailable == null
        ? columnInfos
        : columnInfos.Where(col => columnAvailable(col.ColumnKey))).ToList();
    }

    /// <summary>
    /// Finds column options by its Key property. 
    /// </summary>
    public GridColumnOptions FindColumnOptionsByKey(Guid key)
    {
      // Null when the list is null or nothing matches; with duplicate keys the first wins.
      return this.ColumnOptions?.FirstOrDefault(colOpt => colOpt.ColumnKey == key);
    }

    /// <summary>
    /// Finds column options by its Name property. 
    /// </summary>
    public GridColumnOptions FindColumnOptionsByName(string columnName)
    {
      // Columns with a null or empty name are skipped, so an empty search name never matches; the
      // comparison is ordinal and case-sensitive.
      return this.ColumnOptions?.FirstOrDefault(colOpt => !string.IsNullOrEmpty(colOpt.ColumnName) && colOpt.ColumnName.Equals(columnName));
    }

    public SortKey GetSortOrder(ProfileItemKind reportSortingType = ProfileItemKind.Unknown)
    {
      // The "NotNullTime" key maps to SortKey.DefaultSort, and in that case the reportSortingType
      // argument is ignored.
      return this.SortingColumnKey == "NotNullTime" 
        ? SortKey.DefaultSort 
        : new SortKey(this.SortingColumnGuid, this.SortingColumnKey, this.SortAscending) { Kind = reportSortingType };
    }

    /// <summary>
    /// If this grid has no column list, it takes the other grid's list instance itself, not a copy;
    /// a null argument changes nothing.
    /// </summary>
    public void Merge(ItemListViewGridOptions mdeColumnsOptions)
    {
      if (this.ColumnOptions != null && mdeColumnsOptions != null)
      {
        var existingOptions = this;
        var existingColumnOptions = this.ColumnOptions;
        var newColumnOptions = mdeColumnsOptions.ColumnOptions;
        Func<GridColumnOptions, GridColumnOptions, bool> equalityFunc = (c1, c2) => c1.ColumnKey == c2.ColumnKey;
        existingOptions.ColumnOptions = existingColumnOptions.Merge(newColumnOptions, equalityFunc).ToList();

        mdeColumnsOptions.ColumnOptions?.ForEach(colInfo =>
        {
          // The lookup runs against the merged list assigned above: a match gets the incoming
          // settings applied, otherwise the incoming column is appended.
          var existingColInfo = this.FindColumnOptionsByKey(colInfo.ColumnKey);
          if (existingColInfo != null)
          {
            existingColInfo.Apply(colInfo);
          }
          else
          {
            ColumnOptions.Add(colInfo);
          }
        });
      }
      else if (mdeColumnsOptions != null)
      {
        ColumnOptions = mdeColumnsOptions.ColumnOptions;
      }
    }
  }
}
