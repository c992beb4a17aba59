/*
 * Abstract context menu: items are appended or inserted at an index, with sync or async handlers,
 * ready-made items or separators. Items exposes the contents only as plain objects.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvidenceCenter.Forms.Controls;

namespace EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput
{
    public interface IContextMenuStripModel
    {
        /// <summary>
        /// Strip-level handlers take no argument, unlike the item-level ones; omitted rights
        /// default to Read, and the created item is returned.
        /// </summary>
        IContextMenuItemModel AddItem(string text,
            System.Action onClick = null,
            string iconResourceKey = null,
            AccessRights accessRights = AccessRights.Read);

        IContextMenuItemModel AddItem(string text,
            System.Func<Task> onClickAsync,
            string iconResourceKey = null,
            AccessRights accessRights = AccessRights.Read);

        /// <summary>
        /// Overloads that return void take an already built item, such as one from
        /// IApplicationViewFactory.CreateMenuItem.
        /// </summary>
        void AddItem(IContextMenuItemModel item);

        void AddSeparatorItem();

        void InsertSeparator(int index);

        IContextMenuItemModel InsertItem(int i, string text,
            System.Action onClick = null, string iconResourceKey = null, AccessRights accessRights = AccessRights.Read);

        IContextMenuItemModel InsertItem(int i, string text,
            System.Func<Task> onClickAsync, string iconResourceKey = null, AccessRights accessRights = AccessRights.Read);

        void InsertItem(int i, IContextMenuItemModel item);

        void RemoveLastSeparator();

        void AddItems(IEnumerable<IContextMenuItemModel> items);

        IEnumerable<object> Items { get; }
    }
}
