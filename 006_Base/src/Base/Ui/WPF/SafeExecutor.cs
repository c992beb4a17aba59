using System;
using Base.Ui.WPF.Helpers;
using Fennetor.Core.Logging;

namespace Base.Ui.WPF
{
    /// <summary>
    /// Runs an action and logs instead of throwing when it fails; fatal and cancellation exceptions
    /// still pass through, as in ExceptionHelper.
    /// </summary>
    public static class SafeExecutor
    {
        public static void Execute(Action action, Action errorHandler, Func<Exception, string> exceptionFormatter)
        {
            ExceptionHelper.SafeLoggedHandler(LogProvider.GetLogger(), action, errorHandler, exceptionFormatter);
        }

        /// <summary>
        /// Returns valueInCaseOfError when the function fails.
        /// </summary>
        public static T Execute<T>(Func<T> func, T valueInCaseOfError, Action errorHandler, Func<Exception, string> exceptionFormatter)
        {
            return ExceptionHelper.SafeLoggedHandler(LogProvider.GetLogger(), func, valueInCaseOfError, errorHandler, exceptionFormatter);
        }

        public static void Try(Action action)
        {
            Execute(action, null, null);
        }
    }
}
