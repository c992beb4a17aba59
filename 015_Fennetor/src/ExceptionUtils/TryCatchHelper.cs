using System;
using Fennetor.Core.Logging;

namespace ExceptionUtils
{
    /// <summary>
    /// Runs an action and swallows any exception it throws, except the fatal ones, which go on to
    /// the caller.
    /// </summary>
    public static class TryCatchHelper
    {
        public static void TryCatchCriticalExceptions(Action action)
        {
            TryCatchCriticalExceptions(() =>
            {
                action();
                return true;
            });
        }

        /// <summary>
        /// Returns the function's result, or false when it threw a non-fatal exception.
        /// </summary>
        public static bool TryCatchCriticalExceptions(Func<bool> func)
        {
            try
            {
                return func();
            }
            catch (Exception ex) when (!ExceptionHelper.IsFatalException(ex))
            {
                return false;
            }
        }
    }
}
