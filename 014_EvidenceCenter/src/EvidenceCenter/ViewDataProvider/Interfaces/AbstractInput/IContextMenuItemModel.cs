/*
 * Abstract context menu item: it carries enabled, checked, tag, tooltip and access-rights state,
 * and builds its submenu from ready items, from text with a sync or async click handler, or from
 * separators.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using EvidenceCenter.Forms.Controls;

namespace EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput
{
    public interface IContextMenuItemModel
    {
        bool Enabled { get; set; }

        object Tag { get; set; }

        string ShortcutKeyDisplayString { get; set; }

        void AddDropDownItems(IEnumerable<IContextMenuItemModel> menuItems);

        void AddDropDownItem(IContextMenuItemModel menuItem);

        /// <summary>
        /// Builds the child, adds it and returns it; the click handler receives an object argument,
        /// and omitted access rights default to Read.
        /// </summary>
        IContextMenuItemModel AddDropDownItem(string text,
            System.Action<object> onClick = null,
            object tag = null,
            string iconResourceKey = null,
            AccessRights accessRights = AccessRights.Read);

        /// <summary>
        /// Same as AddDropDownItem, except that the handler returns a Task so it can run
        /// asynchronously.
        /// </summary>
        IContextMenuItemModel AddDropDownItemWithAsyncHandler(string text,
            System.Func<object, Task> onClickAsync,
            object tag = null,
            string iconResourceKey = null,
            AccessRights accessRights = AccessRights.Read);

        void AddDropDownSeparatorItem();

        bool IsSeparator { get; }

        AccessRights AccessRights { get; }

        bool Checked { get; set; }

        string IconResourceKey { get; }

        string ToolTip { get; set; }
    }
}
