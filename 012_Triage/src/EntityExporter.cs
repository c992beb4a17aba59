/*
 * Runs every report item of a ReportExporter through the caller's filter one row at a time,
 * reusing a single ExportItemList whose description, columns, state and notes are overwritten for
 * each row. ExportEntities takes a snapshot of the items, and ExportItem walks each item's rows
 * through AllRows. SafeInvoker catches failures at the item, row and filter-call levels, and each
 * failure is recorded on the exporter's task status.
 */
using EvidenceCenter.Forms.MainForm;
using EvidenceCenter.Ui.WPF.Localization;
using System;
using System.Collections.Generic;
using System.Linq;

internal class EntityExporter : ExporterBase
{
	/// <summary>
	/// Placeholder entity whose names all come from the profile-properties locale term; its paging
	/// and sorting members throw NotSupportedException.
	/// </summary>
	private class ProfileEntity : IExportableEntity, ITable
	{
		private object serializationInfo;

		public string HeaderText => EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.ProfileProperties;

		public string ColumnsSetDisplayName => HeaderText;

		public IEnumerable<object> AllDetailItems => Enumerable.Empty<object>();

		public string DisplayName => HeaderText;

		public object SerializationInfo
		{
			get
			{
				return serializationInfo;
			}
			set
			{
				serializationInfo = value;
			}
		}

		public ItemListColumnsBase GridViewColumns => null;

		public string SettingsContainerName => string.Empty;

		public int GetDetailItemsCount()
		{
			throw new NotSupportedException();
		}

		public int GetMaxItemId()
		{
			throw new NotSupportedException();
		}

		public IReadOnlyList<object> GetNextItems(int fromIndex, DataGridSortOrder order, int rowsOnPage, int maxId)
		{
			throw new NotSupportedException();
		}

		public IComparer<object> CreateComparer(DataGridSortOrder order)
		{
			throw new NotSupportedException();
		}
	}

	private ReportExporter reportExporter;

	public override void ExportEntities(ReportExporter exporter, Func<ExportItemList, bool> filter, Func<IExportableEntity, bool> entityFilter = null, Func<int, bool> indexFilter = null)
	{
		reportExporter = exporter;
		// ToList enumerates the items once, before and outside the guarded export block.
		List<ReportExporter.ReportItem> items = exporter.GetItems().ToList();
		SafeInvoker.Run(delegate
		{
			ExportItemList list = new ExportItemList
			{
				IsVisible = true
			};
			items.ForEach(delegate(ReportExporter.ReportItem item)
			{
				// This is reset for every item because ExportItem clears it after each row.
				list.IsSelected = true;
				ExportItem(item, list, filter);
			});
		}, delegate
		{
			exporter.TaskStatus.FailureOccurred();
		});
	}

	private void ExportItem(ReportExporter.ReportItem item, ExportItemList list, Func<ExportItemList, bool> filter)
	{
		bool result = true;
		// Added to the list only in the failure handlers below.
		IExportableEntity entity = new ProfileEntity();
		SafeInvoker.Run(delegate
		{
			list.Description = item.Table?.HeaderText;
			list.Columns = item.Table?.GridViewColumns.Columns;
			list.MaxCount = item.Rows.Count;
			// Each row's first two values become the list state and the third becomes the notes;
			// All stops at the first row for which this returns false.
			result = AllRows(item, delegate(Tuple<string, string, string> row)
			{
				list.State = new Pair<string, string>(row.Item1, row.Item2);
				list.Notes = row.Item3;
				SafeInvoker.Run(delegate
				{
					result = filter(list);
				}, delegate
				{
					list.Add(entity);
					reportExporter.TaskStatus.FailureOccurred();
				});
				// Every later row of this item therefore reaches the filter with the list
				// unselected and invisible.
				list.IsSelected = false;
				list.IsVisible = false;
				return result;
			});
		}, delegate
		{
			list.Add(entity);
			reportExporter.TaskStatus.FailureOccurred();
		});
	}

	private static bool AllRows(ReportExporter.ReportItem item, Func<Tuple<string, string, string>, bool> predicate)
	{
		return item.Rows.All(predicate);
	}
}
