/*
 * An ObservableCollection whose mutations run under a lock on SyncObj, the object
 * CollectionSynchronizationHelper gives BindingOperations by default, so writers and the binding
 * engine take turns. The public methods hide the base ones with new, take the lock and call the
 * base method. That method then reaches the overridden InsertItem, RemoveItem or ClearItems, which
 * lock again. Monitor locks are reentrant, so the nested lock on one thread doesn't block.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;



namespace EvidenceCenter.Ui.WPF.Extensions
{
    public class SynchronizedObservableCollection<T> : ObservableCollection<T>
    {
        public object SyncObj { get; } = new object();

        public SynchronizedObservableCollection() : base() { }
        public SynchronizedObservableCollection(IEnumerable<T> items) : base(items) { }


        new public void Add(T item)
        {
            lock (SyncObj)
                base.Add(item);
        }

        new public void Insert(int index, T item)
        {
            lock (SyncObj)
                base.Insert(index, item);
        }

        /// <summary>
        /// Calls made through an ObservableCollection or IList reference skip the hiding methods
        /// but still land in these overrides, so those insertions, removals and clears stay locked.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            lock (SyncObj)
                base.InsertItem(index, item);
        }

        new public void Remove(T item)
        {
            lock (SyncObj)
                base.Remove(item);
        }

        new public void RemoveAt(int index)
        {
            lock (SyncObj)
                base.RemoveAt(index);
        }

        protected override void RemoveItem(int index)
        {
            lock (SyncObj)
                base.RemoveItem(index);
        }

        new public void Move(int oldIndex, int newIndex)
        {
            lock (SyncObj)
                base.Move(oldIndex, newIndex);
        }

        new public void Clear()
        {
            lock (SyncObj)
                base.Clear();
        }

        protected override void ClearItems()
        {
            lock (SyncObj)
                base.ClearItems();
        }

    }
}
