using System;
using System.Windows;
using Base.Ui.WPF.Model.Tutorial;

namespace Base.Ui.WPF.Model
{
    /// <summary>
    /// Follows the windows that hold tutorial controls, so the tutorial popup can move with the
    /// active window.
    /// </summary>
    public interface IWindowManager
    {
        /// <summary>
        /// Raised when a registered window is activated; a handler clears ShowPopup when the
        /// current step has nothing to show in that window.
        /// </summary>
        event EventHandler<WindowActivationChangedEventArgs> WindowActivationChanged;

        bool IsMainWindow(Window window);

        /// <summary>
        /// A window is registered once; null is ignored.
        /// </summary>
        void RegisterWindow(Window window);

        /// <summary>
        /// Guid.Empty for a window that is not registered.
        /// </summary>
        Guid GetWindowId(Window window);
    }
}
