using System;
using Fennetor.Core.Logging;

namespace Base.Ui.WPF.Helpers
{
    /// <summary>
    /// Runs a call whose failure must not stop the caller: an exception is logged and the call
    /// gives the default value of its result.
    /// </summary>
    public static class AttemptMethod
    {
        public static T Call<T>(Func<T> method)
        {
            return ExceptionHelper.SafeLoggedHandler(LogProvider.GetLogger(), method, default(T));
        }

        public static void Call(Action method)
        {
            ExceptionHelper.SafeLoggedHandler(LogProvider.GetLogger(), method);
        }
    }
}
