using System.Linq;
using System.Windows;
using Base.Ui.WPF.ViewModel;

namespace Base.Ui.WPF.Helpers
{
    /// <summary>
    /// Access to the running WPF application's windows.
    /// </summary>
    public static class MainApplication
    {
        /// <summary>
        /// The window that shows the shell view model, else the application's main window; null
        /// without a WPF application.
        /// </summary>
        public static Window GetShellWindow()
        {
            var application = Application.Current;
            if (application == null)
            {
                return null;
            }

            return application.Windows.OfType<Window>().FirstOrDefault(window => window.DataContext is IShellViewModel)
                   ?? application.MainWindow;
        }
    }
}
