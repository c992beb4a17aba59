using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvidenceCenter.Ui.WPF.Extensions
{
    public static class ObservableCollectionExtensions
    {
        /// <summary>
        /// Moves the collection's items into the order of the given sequence, one Move per item out
        /// of place, so bound views keep their items. Items the sequence lacks stay, after the
        /// others; items the collection lacks are skipped.
        /// </summary>
        public static void UpdateCollection<T>(this ObservableCollection<T> collection, IEnumerable<T> ordered)
        {
            int position = 0;
            foreach (T item in ordered)
            {
                int current = collection.IndexOf(item);
                if (current < position)
                {
                    continue;
                }

                if (current != position)
                {
                    collection.Move(current, position);
                }

                position++;
            }
        }

        /// <summary>
        /// Puts the items in the order of their keys (a stable sort), moving them in place.
        /// </summary>
        public static void SortCollection<T, TKey>(this ObservableCollection<T> collection, Func<T, TKey> keySelector)
        {
            collection.UpdateCollection(collection.OrderBy(keySelector).ToList());
        }
    }
}
