/*
 * Sets out, for each item type, which viewer sub-pages exist and in what order, and answers
 * whether a given page applies to a type. Types with their own dedicated view list that view first
 * and the data grid second. Device, Snapshot, Partition, Case, Bookmark, CrossCaseSearch and None
 * get no sub-pages.
 */
using System;
using System.Collections.Generic;

namespace EvidenceCenter.Forms.MainForm
{
	public static class ItemListTypeHelper
	{
		public static readonly IReadOnlyDictionary<ItemType, IList<ItemListType>> ViewerSubPageTypesMap =
			new Dictionary<ItemType, IList<ItemListType>>
			{
				[ItemType.None] = Array.Empty<ItemListType>(),

				[ItemType.Other] = new[] {ItemListType.DataGrid},
				[ItemType.Sqlite] = new[] {ItemListType.DataGrid},
				[ItemType.Registry] = new[] {ItemListType.DataGrid},
				[ItemType.ChatMessage] = new[] {ItemListType.BubbleChat, ItemListType.DataGrid},
				[ItemType.Picture] = new[] {ItemListType.PicturePanel, ItemListType.DataGrid},
				[ItemType.HashSetEntry] = new[] {ItemListType.PicturePanel, ItemListType.DataGrid},
				[ItemType.Document] = new[] {ItemListType.PicturePanel, ItemListType.DataGrid},
				[ItemType.Video] = new[] {ItemListType.PicturePanel, ItemListType.DataGrid},
				[ItemType.Timeline] = new[] {ItemListType.GraphicsTimeline, ItemListType.DataGrid},
				[ItemType.Folder] = new[] {ItemListType.FileRecursiveViewer, ItemListType.DataGrid},
				
				[ItemType.Device] = Array.Empty<ItemListType>(),
				[ItemType.Snapshot] = Array.Empty<ItemListType>(),
				[ItemType.Partition] = Array.Empty<ItemListType>(),
				[ItemType.Case] = Array.Empty<ItemListType>(),
				[ItemType.Bookmark] = Array.Empty<ItemListType>(),
				[ItemType.CrossCaseSearch] = Array.Empty<ItemListType>()
			};

		/// <summary>
		/// Looks up the type's list and tests whether the page is in it. Picture with DataGrid
		/// gives true, Sqlite with PicturePanel gives false, and Device gives false for every page.
		/// An ItemType missing from the map throws KeyNotFoundException instead of returning false.
		/// </summary>
		public static bool IsPageEnabled(ItemType itemType, ItemListType pageType) =>
			ViewerSubPageTypesMap[itemType].Contains(pageType);
	}
}
