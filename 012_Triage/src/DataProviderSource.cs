using System;
using System.Collections.Generic;
using EvidenceCenter.Tasks.Export.DataProvider;

/// <summary>
/// Hands the rows of an export data provider's entities to a report session, entity by entity and
/// page by page. An entity that offers an <see cref="IExportProvider"/> brings its group (the
/// report header table and title); an entity without rows is handed on once as a read-only item.
/// </summary>
internal sealed class DataProviderSource : ExporterBase
{
	private const int PageSize = 500;

	private readonly IExportDataProvider dataProvider;

	public DataProviderSource(IExportDataProvider dataProvider)
	{
		this.dataProvider = dataProvider;
	}

	internal override IExportDataProvider GetDataProvider()
	{
		return dataProvider;
	}

	public override void ExportEntities(ReportExporter exporter, Func<ExportItemList, bool> filter, Func<IExportableEntity, bool> entityFilter = null, Func<int, bool> indexFilter = null)
	{
		ExportItemList list = new ExportItemList
		{
			IsVisible = true
		};
		int entityIndex = 0;
		foreach (IExportableEntity entity in dataProvider.DistinctEntities)
		{
			if (entityFilter != null && !entityFilter(entity))
			{
				continue;
			}
			ObjectGroup group = (entity as IExportProvider)?.GetSource() ?? new EmptyTableSource();
			list.Entity = entity;
			list.Table = group.GetTable();
			list.Title = group.HeaderText ?? entity.DisplayName;
			list.Tags = group.RelativePathParts;
			list.Aliases = group.RelativePathParts;
			list.Description = entity.HeaderText;
			list.Columns = ColumnExportHelpers.GetVisibleColumns(exporter.ColumnsOptions?.LoadOptions(entity), entity);
			list.BatchSize = entityIndex++;
			int count = entity.GetDetailItemsCount();
			list.MaxCount = count;
			list.IsLocked = true;
			list.IsSelected = true;
			if (count <= 0)
			{
				list.IsReadOnly = true;
				list.State = null;
				if (!filter(list))
				{
					return;
				}
				list.IsVisible = false;
				continue;
			}
			list.IsReadOnly = false;
			int maxId = entity.GetMaxItemId();
			for (int fromIndex = 0; fromIndex < count; fromIndex += PageSize)
			{
				IReadOnlyList<object> page = entity.GetNextItems(fromIndex, new DataGridSortOrder(), PageSize, maxId);
				if (page.Count == 0)
				{
					break;
				}
				for (int i = 0; i < page.Count; i++)
				{
					int index = fromIndex + i;
					if (indexFilter != null && !indexFilter(index))
					{
						continue;
					}
					list.State = page[i];
					list.ErrorCode = index;
					if (!filter(list))
					{
						return;
					}
					list.IsVisible = false;
					list.IsLocked = false;
					list.IsSelected = false;
				}
			}
		}
	}
}
