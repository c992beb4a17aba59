 /*
  * Saved item-list view settings: selected row, page type and a sort order flattened into id,
  * column and direction fields. The serialization constructor keeps the field defaults, and Order
  * rebuilds the sort from the flattened fields.
  */
 using System;
using EvidenceCenter.Base.UI.Options;
using EvidenceCenter.Forms.MainForm;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ContentViews.ItemList
{
    public class ItemListOptions : BaseOptions
    {
        public int SelectedRowIndex = -1;

        public Guid OrderGuid = Guid.Empty;

        public string OrderColumn;

        public bool OrderIsAscending;

        public ItemListType PageType;

        public OrderDefault Order
        {
            get
            {
                // A null or empty column means no stored sort, so a default OrderDefault is
                // returned instead of one built from OrderGuid and OrderIsAscending.
                if (!string.IsNullOrEmpty(OrderColumn))
                    return new OrderDefault(OrderGuid, OrderColumn, OrderIsAscending);
                else
                    return new OrderDefault();
            }
        }

        [Obsolete("For serialization only")]
        public ItemListOptions() { }

        public ItemListOptions(int selectedRowIndex, OrderDefault order, ItemListType pageType)
        {
            // A null order leaves OrderGuid empty and OrderColumn null, so Order later returns the
            // default.
            if (order != null)
            {
                OrderGuid = order.OrderId;
                OrderColumn = order.OrderColumn;
                OrderIsAscending = order.OrderIsAscending;
            }
            SelectedRowIndex = selectedRowIndex;
            PageType = pageType;
        }
    }
}
