using System;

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
            return SafeExecutor.Execute(method, default(T), null, null);
        }

        public static void Call(Action method)
        {
            SafeExecutor.Execute(method, null, null);
        }
    }
}
