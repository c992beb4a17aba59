/*
 * Wraps a WPF Dispatcher in ISynchronizeInvoke so that delegates run on the dispatcher's thread.
 * When the caller is already on that thread, Invoke calls the delegate directly and BeginInvoke
 * runs it at once. Otherwise BeginInvoke queues it on the dispatcher. Each call is tracked by a
 * private DispatcherOperationAsync, whose ManualResetEvent is signalled when the delegate finishes
 * or the operation is aborted. EndInvoke blocks on that handle, reads the result and disposes the
 * handle, so the handle is released after one EndInvoke.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Base.ViewDataProvider.Interfaces;

namespace Base.Ui.WPF.View;

/// <summary>
///     ISynchronizeInvoke implementation for WPF Dispatcher
/// </summary>
public class DispatcherSynchronizeInvoke : ISynchronizeInvoke {
    readonly Dispatcher _dispatcher;

    /// <summary>
    ///     Creates an instance bound to the given dispatcher.
    /// </summary>
    public DispatcherSynchronizeInvoke(Dispatcher dispatcher) => _dispatcher = dispatcher;

    /// <inheritdoc />
    public IAsyncResult BeginInvoke(Delegate method, object[] args) {
        // On the dispatcher thread the delegate runs inside the constructor, so the returned
        // result is already complete.
        if (InvokeRequired is false)
            return new DispatcherOperationAsync(() => method.DynamicInvoke(args));
        return new DispatcherOperationAsync(_dispatcher, method, args);
    }

    /// <inheritdoc />
    public object EndInvoke(IAsyncResult result) {
        object? res = default;
        // Blocks the calling thread until the delegate has finished or the dispatcher operation
        // was aborted.
        result.AsyncWaitHandle.WaitOne();
        // A result from another IAsyncResult implementation yields null here, and EndInvoke then
        // returns null.
        DispatcherOperationAsync? asyncResult = result as DispatcherOperationAsync;
        try {
            // After an abort the delegate never ran, so Result throws
            // InvalidAsynchronousStateException; the finally still disposes the handle.
            res = asyncResult?.Result;
        }
        finally {
            asyncResult?.Dispose();
        }

        return res!;
    }

    /// <inheritdoc />
    public object Invoke(Delegate method, object[] args) {
        if (InvokeRequired is false)
            return method.DynamicInvoke(args)!;
        // Off the dispatcher thread the call is queued and then waited on, so Invoke returns only
        // after the delegate has run there.
        return EndInvoke(BeginInvoke(method, args));
    }

    /// <inheritdoc />
    public bool InvokeRequired => _dispatcher.CheckAccess() is false;


    /// <summary>
    /// Completion state of one delegate call, either queued on a dispatcher or already run inline.
    /// </summary>
    private class DispatcherOperationAsync : IAsyncResultEx {
        readonly DispatcherOperation? _dop;
        object? _result;
        bool _completed;

        ManualResetEvent? _handle = new(false);

        public DispatcherOperationAsync(Dispatcher dispatcher, Delegate method, object[] args) {
            // An exception from the delegate leaves DynamicInvoke wrapped in
            // TargetInvocationException and reaches the dispatcher, while finally still marks
            // completion and signals waiters.
            _dop = dispatcher.BeginInvoke(() => {
                try {
                    _result = method.DynamicInvoke(args);
                }
                finally {
                    _completed = true;
                    Set();
                }
            });
            // Aborted work never runs its delegate, so signalling here keeps EndInvoke from
            // waiting forever.
            _dop!.Aborted += (o, args) => { Set(); };
        }

        /// <summary>
        /// Runs the method immediately; the handle is set before the constructor returns, even if
        /// the method throws.
        /// </summary>
        public DispatcherOperationAsync(Func<object?> method) {
            try {
                _result = method();
            }
            finally {
                Set();
                _completed = true;
            }
        }

        public Task Task {
            get {
                // Queued work returns the dispatcher's own task, and inline work gets an already
                // finished task holding the result.
                if (_dop != null)
                    return _dop.Task;
                if (_completed)
                    return Task.FromResult(_result!);
                return Task.FromResult(_result!);
            }
        }

        public object? Result {
            get {
                // For dispatched work this also accepts the flag set inside the delegate, since
                // dispatcher status can lag the handle.
                if (IsCompleted is false)
                    throw new InvalidAsynchronousStateException("Not Completed");
                return _result;
            }
        }


        void Set() => _handle?.Set();

        public bool IsCompleted {
            get {
                if (_dop != null)
                    return _completed || _dop.Status == DispatcherOperationStatus.Completed;
                if (_completed)
                    return true;
                return true;
            }
        }

        public WaitHandle? AsyncWaitHandle => _handle;

        public object? AsyncState => null;
        public bool CompletedSynchronously => false;

        public void Dispose() {
            // The exchange lets the handle be disposed only once, even on repeated or concurrent
            // calls; later Set calls then see null and do nothing.
            ManualResetEvent? handle = Interlocked.Exchange(ref _handle, null);
            try {
            }
            finally {
                handle?.Dispose();
            }
        }
    }
}
