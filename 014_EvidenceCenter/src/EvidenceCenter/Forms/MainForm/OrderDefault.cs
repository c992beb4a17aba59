using System;

namespace EvidenceCenter.Forms.MainForm
{
    /// <summary>
    /// Sort order of an item list: the id of the ordering, the column sorted on and its direction.
    /// The parameterless form is the list's default order (no column).
    /// </summary>
    public class OrderDefault
    {
        public OrderDefault()
        {
        }

        public OrderDefault(Guid orderId, string orderColumn, bool orderIsAscending)
        {
            OrderId = orderId;
            OrderColumn = orderColumn;
            OrderIsAscending = orderIsAscending;
        }

        public Guid OrderId { get; }

        public string OrderColumn { get; }

        public bool OrderIsAscending { get; }
    }
}
