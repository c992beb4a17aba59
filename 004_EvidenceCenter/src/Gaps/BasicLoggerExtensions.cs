using System;
using System.Threading.Tasks;

namespace Fennetor.Core.Logging
{
    /// <summary>
    /// The logger-first call forms of <see cref="ExceptionHelper"/>: the handler runs, a failure is
    /// logged to the logger and swallowed (fatal and cancellation exceptions are rethrown), and a
    /// handler with a result gives defaultReturnObject when it failed.
    /// </summary>
    public static class BasicLoggerExtensions
    {
        public static void SafeLoggedHandler(this IBasicLogger logger, Action unsafeHandler)
        {
            ExceptionHelper.SafeLoggedHandler(logger, unsafeHandler);
        }

        public static T SafeLoggedHandler<T>(this IBasicLogger logger, Func<T> unsafeHandler, T defaultReturnObject = default(T))
        {
            return ExceptionHelper.SafeLoggedHandler(logger, unsafeHandler, defaultReturnObject);
        }

        public static Task SafeLoggedHandlerAsync(this IBasicLogger logger, Func<Task> unsafeHandler)
        {
            return ExceptionHelper.SafeLoggedHandlerAsync(logger, unsafeHandler);
        }
    }
}
