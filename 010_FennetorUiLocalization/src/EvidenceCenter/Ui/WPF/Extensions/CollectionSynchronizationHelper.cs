/*
 * Wraps items in a SynchronizedObservableCollection and registers it with WPF's BindingOperations,
 * so that views bound to it can see changes made on other threads. The collection's own SyncObj is
 * the lock unless another object is passed. EnableCollectionSync and DisableCollectionSync both
 * run the registration on the UI thread through Stylet's Execute.OnUIThreadSync and wait for it to
 * finish. SetWithSync swaps a collection field and unregisters the old collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Data;
using Stylet;

namespace EvidenceCenter.Ui.WPF.Extensions
{
    public static class CollectionSynchronizationHelper
    {
        /// <summary>
        /// A null source gives an empty, already registered collection instead of throwing.
        /// </summary>
        public static SynchronizedObservableCollection<T> ToSynchronizedObservable<T>([NotNull] this IEnumerable<T> source)
        {
            if (source == null)
                return CreateEmpty<T>();

            return new SynchronizedObservableCollection<T>(source).EnableCollectionSync();
        }

        public static SynchronizedObservableCollection<T> CreateEmpty<T>(object lockObj = null)
        {
            return new SynchronizedObservableCollection<T>().EnableCollectionSync(lockObj);
        }

        public static SynchronizedObservableCollection<T> EnableCollectionSync<T>(this SynchronizedObservableCollection<T> source, object lockObj = null)
        {
            //Enable sync from source thread (normally calling thread = STA thread) to target thread (UI thread)
            Execute.OnUIThreadSync(() =>
            {
                BindingOperations.EnableCollectionSynchronization(source, lockObj ?? source.SyncObj);
            });
            return source;
        }


        public static void DisableCollectionSync(this IEnumerable source)
        {
            Execute.OnUIThreadSync(() =>
            {
                BindingOperations.DisableCollectionSynchronization(source);
            });
        }


        /// <summary>
        /// Returns false and does nothing when both references are equal, including when both are
        /// null. Otherwise it unregisters the old collection and replaces the field. The new
        /// collection is not registered here, so pass one already set up by EnableCollectionSync or
        /// CreateEmpty.
        /// </summary>
        public static bool SetWithSync<T>(ref SynchronizedObservableCollection<T> collection, SynchronizedObservableCollection<T> newCollection)
        {
            if (EqualityComparer<SynchronizedObservableCollection<T>>.Default.Equals(collection, newCollection))
                return false;

            //Disable sync from old collection
            collection?.DisableCollectionSync();

            collection = newCollection;

            return true;
        }
    }
}
