/*
 * Times a scoped operation and reports it through the core logger; it also holds a lazy enumerable
 * wrapper over an inner sequence and a comparer that hashes by Id. An ElapsedTimeLogger records
 * its start time when built and raises a shared nesting depth. Dispose lowers that depth, passes
 * the elapsed milliseconds to an optional callback, and logs when the threshold allows. Depth, the
 * default-enabled switch and the concurrency limit are static and shared by every instance. The
 * wrapper moves through state values: -2 for a fresh enumerable, 0 for ready, -3 for running, 1
 * for holding a current item and -1 for finished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Fennetor.Core.Logging;

public static partial class EnumerableExtensions {
    private sealed partial class LazyWrapper<T0> : IEnumerable<T0>, IEnumerable, IEnumerator<T0>, IEnumerator, IDisposable {
        [DebuggerHidden]
        void IDisposable.Dispose() {
            // The inner enumerator is released only while iteration is running (-3) or paused on
            // an item (1); the finally block makes sure CleanUp runs.
            int num = this.state;
            if (num == -3 || num == 1) {
                try {
                } finally {
                    this.CleanUp();
                }
            }
        }
        bool IEnumerator.MoveNext() {
            try {
                int num = this.state;
                // State 0 is the first call: a null source gives an empty sequence, otherwise the
                // inner enumerator is opened and marked running. State 1 resumes after a yielded
                // item, and any other state means the sequence is already finished.
                if (num == 0) {
                    this.state = -1;
                    if (this.source == null) {
                        return false;
                    }
                    this.enumerator = this.source.GetEnumerator();
                    this.state = -3;
                } else if (num == 1) {
                    this.state = -3;
                } else {
                    return false;
                }
                if (this.enumerator.MoveNext()) {
                    this.current = this.enumerator.Current;
                    this.state = 1;
                    return true;
                }
                // At the end, CleanUp disposes the inner enumerator and sets state -1, so any
                // later MoveNext call returns false.
                this.CleanUp();
                this.enumerator = null;
                return false;
            } catch {
                ((IDisposable)this).Dispose();
                throw;
            }
        }
        private void CleanUp() {
            this.state = -1;
            if (this.enumerator != null) {
                this.enumerator.Dispose();
            }
        }
        T0 IEnumerator<T0>.Current {
            [DebuggerHidden]
            get {
                return this.current;
            }
        }
        [DebuggerHidden]
        void IEnumerator.Reset() {
            throw new NotSupportedException();
        }
        object IEnumerator.Current {
            [DebuggerHidden]
            get {
                return this.current;
            }
        }
        [DebuggerHidden]
        IEnumerator<T0> IEnumerable<T0>.GetEnumerator() {
            LazyWrapper<T0> wrapper;
            // The object serves as its own enumerator only on the first call from the thread that
            // created it. Any other call gets a new wrapper starting at state 0, so separate
            // enumerations never share position.
            if (this.state == -2 && this.ownerThreadId == Environment.CurrentManagedThreadId) {
                this.state = 0;
                wrapper = this;
            } else {
                wrapper = new LazyWrapper<T0>(0);
            }
            wrapper.source = this.Items;
            return wrapper;
        }
        [DebuggerHidden]
        IEnumerator IEnumerable.GetEnumerator() {
            return ((IEnumerable<T0>)this).GetEnumerator();
        }
    }
}
/// <summary>
/// Equality comes from the delegate but the hash comes only from Id, so items the delegate treats
/// as equal must share an Id, or hash-based collections will miss matches.
/// </summary>
internal sealed class DelegateEqualityComparer2<T0> : IEqualityComparer<T0> where T0 : IKeyAbstraction {
    private readonly Func<T0, T0, bool> equality;
    public DelegateEqualityComparer2(Func<T0, T0, bool> equality) {
        this.equality = equality;
    }
    public bool Equals(T0 x, T0 y) {
        return this.equality.Invoke(x, y);
    }
    public int GetHashCode(T0 obj) {
        int id = obj.Id;
        return id.GetHashCode();
    }
}
public class ElapsedTimeLogger : IDisposable {
    private readonly DateTime startTime;
    private readonly string name;
    private readonly bool logEnabled;
    private readonly Action<long> elapsedCallback;
    private int threshold;
    /// <summary>
    /// Null until SetDefaultEnabled is called. Once set, it is ANDed with each later instance's
    /// logEnabled, so false silences log output but true cannot turn it on.
    /// </summary>
    private static bool? defaultEnabled;
    private static int depth = 0;
    /// <summary>
    /// Log writes nothing while depth is above this value; int.MaxValue leaves output unlimited.
    /// </summary>
    private static int concurrencyLimit = int.MaxValue;
    private static readonly object syncRoot = new object();
    private bool traceEnabled = true;
    public ElapsedTimeLogger(string name, bool traceEnabled, bool logEnabled, Action<long> elapsedCallback) : base() {
        object obj = ElapsedTimeLogger.syncRoot;
        lock (obj) {
            ElapsedTimeLogger.depth++;
        }
        this.startTime = DateTime.Now;
        this.traceEnabled = traceEnabled;
        this.logEnabled = ElapsedTimeLogger.defaultEnabled.HasValue ? ElapsedTimeLogger.defaultEnabled.Value & logEnabled : logEnabled;
        this.name = name;
        this.elapsedCallback = elapsedCallback;
    }
    public ElapsedTimeLogger(string name, bool traceEnabled, bool logEnabled) : this(name, traceEnabled, logEnabled, (Action<long>)null) {}
    public ElapsedTimeLogger(string name, bool traceEnabled) : this(name, traceEnabled, false, (Action<long>)null) {}
    public ElapsedTimeLogger(string name) : this(name, true, false) {}
    /// <summary>
    /// Other constructors leave threshold at 0, which makes Dispose log on every call.
    /// </summary>
    public ElapsedTimeLogger(string name, int threshold) : this(name, true, false) {
        this.threshold = threshold;
    }
    private void Log(string message) {
        SafeInvoker.RunFiltered(delegate {
            if (ElapsedTimeLogger.depth > ElapsedTimeLogger.concurrencyLimit) {
                return;
            }
            int level;
            lock (ElapsedTimeLogger.syncRoot) {
                // The level is clamped at zero. For example, depth 2 gives four spaces of indent
                // followed by "2".
                level = Math.Max(ElapsedTimeLogger.depth, 0);
            }
            IBasicLogger logger = SafeInvoker.GetLogger();
            if (logger == null) {
                return;
            }
            // Trace output takes priority over log output; when both flags are false, nothing is
            // written.
            if (this.traceEnabled) {
                logger.Trace("{0}{1} {2} {3}", new object[] {
                    "".PadLeft(level * 2),
                    level,
                    message,
                    Thread.CurrentThread.Name ?? ProfileHolder.DecodeString("", 0)
                });
            } else if (this.logEnabled) {
                logger.LogMessage("{0}{1} {2} {3}", new object[] {
                    "".PadLeft(level * 2),
                    level,
                    message,
                    Thread.CurrentThread.Name ?? ProfileHolder.DecodeString("", 0)
                });
            }
        }, (Func<Exception, bool>)null, (Func<Exception, string>)null);
    }
    public static void SetDefaultEnabled(bool enabled) {
        ElapsedTimeLogger.defaultEnabled = enabled;
    }
    public static void SetConcurrencyLimit(int limit) {
        ElapsedTimeLogger.concurrencyLimit = limit;
    }
    public void Dispose() {
        lock (ElapsedTimeLogger.syncRoot) {
            // The check keeps depth from going negative when Dispose runs more than once.
            if (ElapsedTimeLogger.depth > 0) {
                ElapsedTimeLogger.depth--;
            }
        }
        TimeSpan timeSpan = DateTime.Now - this.startTime;
        double elapsed = timeSpan.TotalMilliseconds;
        if (this.elapsedCallback != null) {
            // The callback gets milliseconds truncated to long (12.9 ms becomes 12), and it runs
            // whether or not a message is logged.
            this.elapsedCallback.Invoke((long)elapsed);
        }
        // With threshold 500, a 320 ms run stays silent and a 750 ms run is logged.
        if (this.threshold == 0 || this.threshold <= elapsed) {
            string message = string.Format("Slow process {1}, elapsed {0} ", (object)this.name, (object)(long)elapsed);
            this.Log(message);
        }
    }
}
