/*
 * Wraps UI actions and tasks so their exceptions are logged and, in the "ShowWindow" variants,
 * also passed to a show-error callback. Each wrapper delegates to the core logging helper with an
 * error callback that returns false. The show-window callback runs the caller's error handler,
 * then starts SafeShowErrorAsync without awaiting it. For exceptions other than
 * RecoverableException and cancellations, SafeShowErrorAsync logs, flushes, shows a dialog for the
 * innermost exception and exits the application unless told it is already exiting.
 */
using System;
using System.Threading.Tasks;
using Fennetor.Core.Logging;
using EvidenceCenter.Base.Exceptions;
using EvidenceCenter.Ui.Interface;
using Base.ViewDataProvider.Interfaces;
using System.Configuration;
using static EvidenceCenter.ViewDataProvider.ViewDataResolver;
using ExceptionHelperB = Fennetor.Core.Logging.ExceptionHelper;

namespace EvidenceCenter.Ui.Helpers
{
    public static class ExceptionHelper
    {
        /// <summary>
        /// Read from Gui.Logger on every access rather than cached.
        /// </summary>
        private static IBasicLogger GuiLogger => Gui.Logger;

        /// <summary>
        /// The error callback does nothing and returns false; logging happens before it runs.
        /// </summary>
        public static void SafeLoggedHandler(IBasicLogger logger, Action unsafeHandler) =>
            ExceptionHelperB.SafeLoggedHandler(logger, unsafeHandler, _ => false, logBeforeErrorHandler: true);

        public static T SafeLoggedAndShowWindowHandler<T>(Func<T> unsafeHandler, T defaultValue)
        {
            // Holds defaultValue unless unsafeHandler returns; if it throws, the assignment in the
            // lambda never runs and the default comes back.
            var result = defaultValue;
            SafeLoggedAndShowWindowHandler(() => result = unsafeHandler());
            return result;
        }

        public static T SafeLoggedHandler<T>(Func<T> unsafeHandler, T valueInCaseOfError, Action errorHandler = null,
            Func<Exception, string> exceptionFormatter = null) =>
            ExceptionHelperB.SafeLoggedHandler(GuiLogger, unsafeHandler, valueInCaseOfError, errorHandler, exceptionFormatter);

        public static void SafeLoggedAndShowWindowHandler(Action unsafeHandler, Action errorHandler = null) =>
            SafeLoggedAndShowWindowHandler(GuiLogger, unsafeHandler, errorHandler);

        public static void SafeLoggedHandler(Action unsafeHandler, Action errorHandler = null) =>
            ExceptionHelperB.SafeLoggedHandler(GuiLogger, unsafeHandler, errorHandler);

        /// <summary>
        /// async void, so ShowErrorHandler cannot await it and returns at once. The finally block
        /// still reports the error if errorHandler throws.
        /// </summary>
        private static async void ShowErrorHandlerAsync(IBasicLogger logger, Exception ex, Action errorHandler)
        {
            try
            {
                errorHandler?.Invoke();
            }
            finally
            {
                // The wrapping RecoverableException makes SafeShowErrorAsync take its first
                // branch, which logs the formatted text and returns without a dialog or exit.
                await SafeShowErrorAsync(logger, new RecoverableException("Exception in UI event handler", ex));
            }
        }

        private static bool ShowErrorHandler(IBasicLogger logger, Exception ex, Action errorHandler)
        {
            ShowErrorHandlerAsync(logger, ex, errorHandler);
            return false;
        }

        public static async Task SafeShowErrorAsync(IBasicLogger logger, object exception, bool isAlreadyExiting = false)
        {
            // Recoverable exceptions are logged and nothing more.
            if (exception is RecoverableException userException)
            {
                logger?.LogError("{0}", ExceptionHelperB.FormatException(userException));
                return;
            }

            // The parameter is typed object; a value that is not an Exception becomes null here,
            // and GetLastNotNullException later substitutes a placeholder.
            var ex = exception as Exception;
            var errorDetails = ExceptionHelperB.FormatException(ex);

            switch (ex)
            {
                // Cancellation exceptions are only traced, with no dialog and no exit.
                case CancelRequestedException _:
                case TaskCanceledException _:
                    logger?.Trace("Cancel exception is not properly processed and ignored. Details: {0}",
                        errorDetails);
                    return;
            }

            logger?.LogError("Unhandled exception occurred {0}", errorDetails);
            // Flushes before the dialog is awaited, so the entry is written even if the
            // application then exits.
            logger?.Flush();
            await ShowErrorAsync(GetLastNotNullException(ex), errorDetails).ConfigureAwait(false);

            // Callers already shutting down pass true to skip a second Exit call.
            if (!isAlreadyExiting)
            {
                var applicationController = Gui.DependencyInjectionResolver
                    .GetTypeInstance<IBaseUiApplicationController>();

                applicationController?.Exit();
            }
        }

        /// <summary>
        /// Follows the InnerException chain to its deepest link: A wrapping B wrapping C yields C.
        /// An exception whose inner is itself ends the walk there; null input yields a new
        /// placeholder exception.
        /// </summary>
        private static Exception GetLastNotNullException(Exception exception)
        {
            if (exception == null)
            {
                return new Exception("Exception");
            }

            var ex = exception;
            exception = null;

            while (ex != null)
            {
                exception = ex;
                ex = ReferenceEquals(ex.InnerException, ex) ? null : ex.InnerException;
            }

            return exception;
        }

        /// <summary>
        /// Resolves the view factory on each call and passes the formatted details as text.
        /// </summary>
        private static Task ShowErrorAsync(Exception innerException, IFormattable errorDetails) =>
            Gui.DependencyInjectionResolver
                .GetTypeInstance<EvidenceCenter.ViewDataProvider.Interfaces.IApplicationViewFactory>()
                .ShowErrorDialogAsMainWindowChild(innerException, errorDetails.ToString(),
                    EvidenceCenter.ViewDataProvider.Interfaces.ErrorType.Error);

        /// <summary>
        /// Uses the same show-error callback as the synchronous show-window wrapper.
        /// </summary>
        public static Task SafeLoggedAndShowWindowHandlerAsync(Func<Task> unsafeHandler, Action errorHandler = null) =>
            ExceptionHelperB.SafeLoggedHandlerAsync(GuiLogger, unsafeHandler, ex =>
                ShowErrorHandler(GuiLogger, ex, errorHandler));

        /// <summary>
        /// Runs only the caller's handler and returns false; nothing is shown.
        /// </summary>
        public static Task SafeLoggedHandlerAsync(Func<Task> unsafeHandler, Action errorHandler = null) =>
            ExceptionHelperB.SafeLoggedHandlerAsync(GuiLogger, unsafeHandler, ex =>
            {
                errorHandler?.Invoke();
                return false;
            });

        public static Task<T> SafeLoggedHandlerAsync<T>(Func<Task<T>> unsafeHandler, T valueInCaseOfError,
            Func<Exception, bool> errorHandler = null) =>
            ExceptionHelperB.SafeLoggedHandlerAsync(GuiLogger, unsafeHandler, errorHandler, valueInCaseOfError);

        public static Task<T> SafeLoggedAndShowWindowHandlerAsync<T>(Func<Task<T>> unsafeHandler, Action errorHandler,
            T valueInCaseOfError) =>
            ExceptionHelperB.SafeLoggedHandlerAsync(GuiLogger, unsafeHandler,
                ex => ShowErrorHandler(GuiLogger, ex, errorHandler), valueInCaseOfError);

        public static void SafeLoggedAndShowWindowHandler(IBasicLogger logger, Action unsafeHandler,
            Action errorHandler = null)
        {
            ExceptionHelperB.SafeLoggedHandler(logger, unsafeHandler, ex => ShowErrorHandler(logger, ex, errorHandler),
                logBeforeErrorHandler: true);
        }

        /// <summary>
        /// Extension method: returns true unless Save throws, in which case the error handler
        /// clears the flag and the exception goes through the show-error path.
        /// </summary>
        public static bool SafeSave(this ApplicationSettingsBase settings)
        {
            bool successfullySaved = true;
            SafeLoggedAndShowWindowHandler(settings.Save, () => successfullySaved = false);
            return successfullySaved;
        }
    }
}
