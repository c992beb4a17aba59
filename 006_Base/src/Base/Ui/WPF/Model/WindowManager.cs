using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Base.Ui.WPF.Model.Tutorial;
using Base.Ui.WPF.ViewModel;

namespace Base.Ui.WPF.Model
{
    /// <summary>
    /// Gives each registered window an id and, when one is activated, shows or hides the tutorial
    /// popup as the WindowActivationChanged handlers decide.
    /// </summary>
    internal class WindowManager : IWindowManager
    {
        private readonly ITutorialPanelNavigator _tutorialPanelNavigator;
        private readonly Dictionary<Window, Guid> _windows = new Dictionary<Window, Guid>();

        public WindowManager(ITutorialPanelNavigator tutorialPanelNavigator)
        {
            _tutorialPanelNavigator = tutorialPanelNavigator;
        }

        public event EventHandler<WindowActivationChangedEventArgs> WindowActivationChanged;

        /// <summary>
        /// The main window is the application's main window or the one showing the shell.
        /// </summary>
        public bool IsMainWindow(Window window)
        {
            if (window == null)
            {
                return false;
            }

            return ReferenceEquals(window, Application.Current?.MainWindow) || window.DataContext is IShellViewModel;
        }

        public void RegisterWindow(Window window)
        {
            if (window == null || _windows.ContainsKey(window))
            {
                return;
            }

            _windows[window] = Guid.NewGuid();
            window.Activated += WindowOnActivated;
            window.Closed += WindowOnClosed;
        }

        public Guid GetWindowId(Window window)
        {
            return window != null && _windows.TryGetValue(window, out var id) ? id : Guid.Empty;
        }

        private void WindowOnActivated(object sender, EventArgs e)
        {
            var args = new WindowActivationChangedEventArgs(GetWindowId((Window)sender), true);
            WindowActivationChanged?.Invoke(this, args);

            if (args.ShowPopup)
            {
                _tutorialPanelNavigator.ShowStepInfoPopup();
            }
            else
            {
                _tutorialPanelNavigator.HideStepInfoPopup();
            }
        }

        private void WindowOnClosed(object sender, EventArgs e)
        {
            var window = (Window)sender;
            window.Activated -= WindowOnActivated;
            window.Closed -= WindowOnClosed;
            _windows.Remove(window);
        }
    }
}
