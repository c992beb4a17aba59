using System;
using Base.Ui.WPF;

namespace EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.WindowStateSaving
{
    /// <summary>
    /// Runs the loading and saving of a screen's stored state so that a failure is logged and
    /// never stops the screen.
    /// </summary>
    public static class Execute
    {
        public static void ProtectedOperation(Action operation)
        {
            SafeExecutor.Try(operation);
        }
    }
}
