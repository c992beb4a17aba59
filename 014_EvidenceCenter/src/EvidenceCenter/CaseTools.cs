using System;
using System.Collections.Generic;

namespace EvidenceCenter
{
    public static class CaseTools
    {
        /// <summary>
        /// The index of the last item that matches, counted from the start of the sequence; -1 when
        /// none matches.
        /// </summary>
        public static int FindLastIndex<T>(IEnumerable<T> items, Func<T, bool> match)
        {
            int result = -1;
            int index = 0;
            foreach (T item in items)
            {
                if (match(item))
                {
                    result = index;
                }

                index++;
            }

            return result;
        }
    }
}
