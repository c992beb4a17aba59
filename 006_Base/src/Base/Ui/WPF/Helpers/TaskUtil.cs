using System;

namespace Base.Ui.WPF.Helpers
{
    /// <summary>
    /// Runs a window's option handling where a failure is logged and the window goes on; it runs
    /// on the calling (UI) thread, since it sets window properties.
    /// </summary>
    public static class TaskUtil
    {
        public static void Run(Action action)
        {
            SafeExecutor.Try(action);
        }
    }
}
