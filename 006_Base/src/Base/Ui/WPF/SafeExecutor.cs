using System;
using Base.Ui.WPF.Helpers;

namespace Base.Ui.WPF
{
    /// <summary>
    /// Runs a call whose failure must not reach the caller: the exception is logged (through the
    /// formatter when one is given) and the error handler runs.
    /// </summary>
    public static class SafeExecutor
    {
        public static void Execute(Action action, Action errorHandler, Func<Exception, string> exceptionFormatter)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                HandleError(ex, errorHandler, exceptionFormatter);
            }
        }

        /// <summary>
        /// Returns valueInCaseOfError when the function fails.
        /// </summary>
        public static T Execute<T>(Func<T> func, T valueInCaseOfError, Action errorHandler, Func<Exception, string> exceptionFormatter)
        {
            try
            {
                return func();
            }
            catch (Exception ex)
            {
                HandleError(ex, errorHandler, exceptionFormatter);
                return valueInCaseOfError;
            }
        }

        public static void Try(Action action)
        {
            Execute(action, null, null);
        }

        private static void HandleError(Exception ex, Action errorHandler, Func<Exception, string> exceptionFormatter)
        {
            var message = exceptionFormatter == null ? "Error occurred: " + ex.Message : exceptionFormatter(ex);
            LogProvider.GetLogger().LogError(message, ex);
            errorHandler?.Invoke();
        }
    }
}
