using System;
using System.Collections.Generic;

namespace Base.Ui.WPF
{
    public static class EnumerableEachExtensions
    {
        /// <summary>
        /// Runs the action for every item, in order.
        /// </summary>
        public static void Each<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
            {
                action(item);
            }
        }
    }
}
