using System;
using System.Collections.Generic;

public static partial class EnumerableExtensions {
    /// <summary>
    /// State of the lazy pass over Items: -2 before the first GetEnumerator on the creating thread,
    /// 0 ready, -3/1 running over the source, -1 finished.
    /// </summary>
    private sealed partial class LazyWrapper<T0> {
        private int state;
        private T0 current;
        private readonly int ownerThreadId;
        private IEnumerable<T0> source;
        private IEnumerator<T0> enumerator;

        /// <summary>The sequence each enumeration passes over.</summary>
        public IEnumerable<T0> Items;

        public LazyWrapper(int state) {
            this.state = state;
            this.ownerThreadId = Environment.CurrentManagedThreadId;
        }
    }
}
