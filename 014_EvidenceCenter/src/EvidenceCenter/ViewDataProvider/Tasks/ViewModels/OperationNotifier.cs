using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Fennetor.Core.Logging;

namespace EvidenceCenter.ViewDataProvider.Tasks.ViewModels
{
    /// <summary>
    /// Wraps one operation so it runs with logging, records success as an IOperationState, and
    /// carries status, group and wait-cursor hints.
    /// </summary>
    public class OperationNotifier : IOperationNotifier
    {
        private Func<IOperationNotifier, Task> _operation;
        private readonly OperationGroup _group;
        private IOperationState _state;
        private Action<IOperationNotifier> _errorHandler;
        private string _status;
        private readonly bool _showWaitCursor;
        private readonly int _maxPercentage;
        private readonly IList<IOperationNotifier> _subOperations = new List<IOperationNotifier>();
        
        public OperationNotifier()
        {
        }
        /// <remarks>
        ///     Creates a <see cref="OperationNotifier" /> instance for operation with specific <see cref="Action{T1}" />.
        /// </remarks>
        /// <param name="operation">
        ///     Operation to perform when <see cref="SafelyRunOperationAsync" /> or
        ///     <see cref="UnsafeHandler" /> is called. The <paramref name="operation" /> will be
        ///     wrapped inside <see cref="Task" />.
        /// </param>
        /// <param name="errorHandler">
        ///     Handler to call when something went wrong and the operation should be declared as
        ///     unsuccessful, but the exception shouldn't be rethrown.
        /// </param>
        /// <param name="status">
        ///     Status to show in <see cref="OperationGroup" />.
        /// </param>
        /// <param name="showWaitCursor">
        ///     <see cref="showWaitCursor" /> shows is some UI should use "Please wait" cursor while executing task.
        /// </param>
        /// <param name="group">
        ///     The <see cref="OperationGroup" /> to operate with.
        /// </param>
        public OperationNotifier(Action<IOperationNotifier> operation, Action<IOperationNotifier> errorHandler,
            string status, bool showWaitCursor = true, OperationGroup group = default)
            : this(errorHandler, status, showWaitCursor, group)
        {
            SetOperation(operation);
        }

        /// <remarks>
        ///     Creates a <see cref="OperationNotifier" /> instance for a parameterless operation, with no error handler.
        /// </remarks>
        public OperationNotifier(Action operation, string status, bool showWaitCursor = true, OperationGroup group = default)
            : this((Action<IOperationNotifier>)null, status, showWaitCursor, group)
        {
            SetOperation(notifier => operation());
        }

        /// <remarks>
        ///     Creates a <see cref="OperationNotifier" /> instance for an asynchronous operation: the run lasts until
        ///     the task it returns ends.
        /// </remarks>
        public OperationNotifier(Func<Task> operation, Action<IOperationNotifier> errorHandler,
            string status, bool showWaitCursor = true, OperationGroup group = default)
            : this(errorHandler, status, showWaitCursor, group)
        {
            _operation = notifier => operation();
        }

        /// <remarks>
        ///     Creates a <see cref="OperationNotifier" /> instance for operation with specific <see cref="Action" />.
        /// </remarks>
        /// <param name="errorHandler">
        ///     Handler to call when something went wrong and the operation should be declared as
        ///     unsuccessful, but the exception shouldn't be rethrown.
        /// </param>
        /// <param name="status">
        ///     Status to show in <see cref="OperationGroup" />.
        /// </param>
        /// <param name="showWaitCursor">
        ///     <see cref="showWaitCursor" /> shows is some UI should use "Please wait" cursor while executing task.
        /// </param>
        /// <param name="group">
        ///     The <see cref="OperationGroup" /> to operate with.
        /// </param>
        private OperationNotifier(Action<IOperationNotifier> errorHandler, string status,
            bool showWaitCursor = true, OperationGroup group = default)
            : this()
        {
            ErrorHandler = errorHandler;
            Status = status;
            _showWaitCursor = showWaitCursor;
            _maxPercentage = 0;
            // A group equal to its default value is replaced with a named default group, so Group
            // is never the default value after this constructor.
            _group = group.Equals(default(OperationGroup)) ? new OperationGroup("Default group", true) : group;
        }

        public IOperationState State
        {
            get => _state;
            set => _state = value;
        }

        /// <summary>
        /// Replaces any earlier operation. The action runs synchronously inside UnsafeHandler, so
        /// its exceptions surface there before any Task is returned.
        /// </summary>
        public void SetOperation(Action<IOperationNotifier> operation) =>
            _operation = notifier =>
            {
                operation(notifier);
                return Task.CompletedTask;
            };

        /// <remarks>Always assumes that there is no error that should be retrieved in some way.</remarks>
        public async Task<IOperationState> SafelyRunOperationAsync(CancellationToken token, IBasicLogger logger)
        {
            // Cleared only by the exception callback, so a run that throws nothing counts as
            // successful.
            var isSuccessful = true;
            await ExceptionHelper.SafeLoggedHandlerAsync(logger, () => UnsafeHandler(token), ex =>
            {
                isSuccessful = false;
                // Read once into a local so the handler checked for null is the one called, even
                // if ErrorHandler is reassigned meanwhile.
                var action = ErrorHandler;

                if (action != null)
                {
                    action(this);
                }

                return isSuccessful;
            }, (Func<Exception, string>)null, false).ConfigureAwait(false);
            // A State set during the run, including by cancellation, takes precedence over the
            // flag computed here.
            return State ?? new DefaultOperationState(isSuccessful);
        }

        private Task UnsafeHandler(CancellationToken token)
        {
            // Cancellation is checked only before starting. The operation is not run, and State is
            // marked failed so SafelyRunOperationAsync returns it.
            if (token.IsCancellationRequested)
            {
                State = new DefaultOperationState(false);
                return Task.FromCanceled(token);
            }

            // SetOperation must have been called first, because the parameterless constructor
            // leaves no operation.
            return _operation(this);
        }


        public Action<IOperationNotifier> ErrorHandler
        {
            get => _errorHandler;
            set => _errorHandler = value;
        }

        public string Status
        {
            get => _status;
            set => _status = value;
        }

        /// <summary>
        /// Created empty and never filled here. Callers add sub-operations to this list directly.
        /// </summary>
        public IList<IOperationNotifier> SubOperations => _subOperations;

        #region Properties used for current operations only
        public OperationGroup Group => _group;

        public bool ShowWaitCursor => _showWaitCursor;
        
        public int MaxPercentage => _maxPercentage;

        #endregion
    }
}
