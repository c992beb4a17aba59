/*
 * Presents a lazily loaded collection as a paged, exportable table, and defines an HTML report
 * whose split sections are titled by target file. The item list loads its items and builds its
 * columns on first access, then serves counts and pages from those cached values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvidenceCenter.Base.UI.Options.Reports;
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.Ui.WPF.Localization;
using EvidenceCenter.ViewDataProvider.Interfaces.Export;


public abstract class ItemListBase<T> : IExportableEntity, ITable
{
    private readonly Func<IReadOnlyCollection<T>> modelLoader;
    private ItemListColumnsBase columns;
    private IReadOnlyCollection<T> loadedItems;
    private object tag;
    [NonSerialized]
    internal string cacheKey;

    public abstract string HeaderText { get; }
    protected abstract IEnumerable<ItemListColumnInfoBase> GetColumnInfos();

    protected ItemListBase(Func<IReadOnlyCollection<T>> modelLoader)
    {
        this.modelLoader = modelLoader;
    }

    public string ColumnsSetDisplayName => HeaderText;
    public string DisplayName => Locale.PropertiesTerms.ItemsList;
    /// <summary>
    /// The loader runs once per instance, unless it returns null, in which case the next access
    /// calls it again.
    /// </summary>
    private IReadOnlyCollection<T> Items => loadedItems ?? (loadedItems = modelLoader());
    public ItemListColumnsBase GridViewColumns => columns ?? (columns = CreateColumnInfo());
    public IEnumerable<object> AllDetailItems => throw new NotImplementedException();

    public int GetDetailItemsCount() => Items.Count;

    /// <summary>
    /// The highest id is the item count, so ids are treated as positions.
    /// </summary>
    public int GetMaxItemId() => GetDetailItemsCount();

    /// <summary>
    /// Paging ignores order and maxId: with 25 items, fromIndex 20 and rowsOnPage 10 return the
    /// last five.
    /// </summary>
    public IReadOnlyList<object> GetNextItems(int fromIndex, DataGridSortOrder order, int rowsOnPage, int maxId) => Items.Skip(fromIndex).Take(rowsOnPage).Cast<object>().ToList();

    public IComparer<object> CreateComparer(DataGridSortOrder order) => throw new NotImplementedException();

    #region helpers
    private ItemListColumnsBase CreateColumnInfo() => new ItemListColumnsBase(GetColumnInfos(), DisplayName, Locale.PropertiesTerms.ReadingItems, false, false);
    #endregion

    public string SettingsContainerName => GetType().Name + DisplayName;
    public object SerializationInfo { get => tag; set => tag = value; }
}

internal sealed class FileExportList : HtmlItemReport
{
    [NonSerialized]
    private string name;
    /// <summary>
    /// Each section is headed by the localized target-file term and the list title.
    /// </summary>
    protected override ReportPart CreateSplitter(SplittingGroupingOptions groupingOptions, ExportItemList list)
        => new TitledSection(Locale.TriagingTerms.TargetFile, list.Title);

    public FileExportList(IDevicePropertiesHelper cacheManager) : base(cacheManager) { }
}
