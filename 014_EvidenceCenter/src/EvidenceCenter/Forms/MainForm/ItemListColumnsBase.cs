/*
 * Describes the column set of an item list: its caption, the status text shown while items are
 * read, and its columns in display order. The main constructor can add checkbox and bookmark
 * columns before the supplied ones, then sorts everything by InitialPosition. The copying
 * constructor rebuilds the set so that it always has a checkbox column and never a bookmark
 * column. AutoSelectFirstItem and AutoDetectFillColumn are plain settings kept alongside.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvidenceCenter.Forms.MainForm
{
	public class ItemListColumnsBase
	{
		/// <summary>
		/// Each instance generates its own Id, so a copy made with the second constructor gets a
		/// new Id instead of the original's.
		/// </summary>
		private readonly Guid id = Guid.NewGuid();
		public Guid Id => id;

		private readonly List<ItemListColumnInfoBase> columns = new List<ItemListColumnInfoBase>();
		public IReadOnlyList<ItemListColumnInfoBase> Columns => columns;

		private readonly string readingItemsStatusText;

		private bool autoDetectFillColumn;
		public string ReadingItemsStatusText => readingItemsStatusText;

		public bool AutoDetectFillColumn
		{
			get => autoDetectFillColumn;
			set => autoDetectFillColumn = value;
		}

		private readonly bool createCheckboxColumn;
		private readonly bool createBookmarkColumn;

		public ItemListColumnsBase(IEnumerable<ItemListColumnInfoBase> columns, string itemListCaption, string readingItemsText, bool createCheckboxColumn = true, bool createBookmarkColumn = true)
		{
			readingItemsStatusText = readingItemsText;
			this.itemListCaption = itemListCaption;

			if (createCheckboxColumn) this.columns.Add(ItemListColumnInfoBase.CreateCheckboxColumn());
			if (createBookmarkColumn) this.columns.Add(ItemListColumnInfoBase.CreateBookmarkColumn());
			this.columns.AddRange(columns);
			// OrderBy is a stable sort, so columns with equal InitialPosition keep their insertion
			// order: checkbox, then bookmark, then the supplied columns.
			this.columns = this.columns.OrderBy(column => column.InitialPosition).ToList();

			this.createCheckboxColumn = createCheckboxColumn;
			this.createBookmarkColumn = createBookmarkColumn;
		}

		public ItemListColumnsBase(ItemListColumnsBase originalColumns)
		{
			readingItemsStatusText = originalColumns.ReadingItemsStatusText;
			itemListCaption = originalColumns.ItemListCaption;

			this.columns.Add(ItemListColumnInfoBase.CreateCheckboxColumn());
			// Checkbox and bookmark columns from the original are dropped. This stops the new
			// checkbox column from being duplicated and removes any bookmark column, which matches
			// UseBookmarkColumn being false.
			this.columns.AddRange(originalColumns.Columns.Where(col => !col.IsCheckBoxColumn && !col.IsBookmarkColumn));
			this.columns = this.columns.OrderBy(column => column.InitialPosition).ToList();

			createCheckboxColumn = true;
			createBookmarkColumn = false;
		}

		public bool UseCheckBoxColumn => createCheckboxColumn;

		public bool UseBookmarkColumn => createBookmarkColumn;

		private readonly string itemListCaption;
		public string ItemListCaption => itemListCaption;

		/// <summary>
		/// Defaults to true, while AutoDetectFillColumn starts out false.
		/// </summary>
		private bool autoSelectFirstItem = true;

		public bool AutoSelectFirstItem
		{
			get => autoSelectFirstItem;
			set => autoSelectFirstItem = value;
		}
	}
}
