using System;
using System.Collections.Generic;

namespace Base.Ui.WPF
{
    public static class EnumerableIndexExtensions
    {
        /// <summary>
        /// Position of the first item that matches, or -1 when none does.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            int index = 0;
            foreach (var item in source)
            {
                if (predicate(item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }
    }
}
