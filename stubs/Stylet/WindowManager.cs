// Stand-in for the Stylet package (not served here): the window manager and the view locator.
// ShowWindow/ShowDialog find the view of a view model by name (every "ViewModel" in its full name
// becomes "View", looked up in ViewManagerConfig.ViewAssemblies), create it with the config's
// ViewFactory, bind it (DataContext, action target, AttachView, Title to DisplayName) and show it
// as a window.
// While shown, the window drives the screen: shown -> activated, minimised -> deactivated,
// restored -> activated, closing -> CanCloseAsync may cancel, closed -> screen closed; a screen's
// RequestClose closes its window (setting the dialog result of a dialog).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Data;

namespace Stylet
{
    /// <summary>How views are found and created for view models.</summary>
    public class ViewManagerConfig
    {
        /// <summary>Creates a view of the given type.</summary>
        public Func<Type, object> ViewFactory { get; set; }

        /// <summary>Assemblies searched for views.</summary>
        public List<Assembly> ViewAssemblies { get; set; }
    }

    internal sealed class ViewManager
    {
        private readonly Lazy<ViewManagerConfig> _config;

        /// <summary>The config is read on first use, so one bound after this is made still counts.</summary>
        public ViewManager(Func<ViewManagerConfig> getConfig)
        {
            _config = new Lazy<ViewManagerConfig>(getConfig);
        }

        private Func<Type, object> ViewFactory => _config.Value?.ViewFactory ?? Activator.CreateInstance;

        private IEnumerable<Assembly> ViewAssemblies => _config.Value?.ViewAssemblies ?? Enumerable.Empty<Assembly>();

        public UIElement CreateAndBindViewForModelIfNecessary(object model)
        {
            if (model is IViewAware aware && aware.View != null)
                return aware.View;
            UIElement view = CreateViewForModel(model);
            BindViewToModel(view, model);
            return view;
        }

        private UIElement CreateViewForModel(object model)
        {
            Type viewType = LocateViewForModel(model.GetType());
            if (viewType.IsAbstract || !typeof(UIElement).IsAssignableFrom(viewType))
                throw new InvalidOperationException($"Found type {viewType} for view model {model.GetType()}, but it is not a concrete UIElement");
            var view = (UIElement)ViewFactory(viewType);
            // A view made in code has not loaded its XAML yet.
            MethodInfo initializeComponent = viewType.GetMethod("InitializeComponent", BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
            initializeComponent?.Invoke(view, null);
            return view;
        }

        private Type LocateViewForModel(Type modelType)
        {
            string modelName = modelType.FullName;
            int genericMark = modelName.IndexOf('`');
            if (genericMark >= 0)
                modelName = modelName.Substring(0, genericMark);
            string viewName = modelName.Replace("ViewModel", "View");
            if (viewName == modelName)
                throw new InvalidOperationException($"Unable to work out a view name for {modelType}: its name has no 'ViewModel'");

            IEnumerable<Assembly> assemblies = ViewAssemblies.Concat(new[] { modelType.Assembly }).Distinct();
            Type viewType = assemblies.Select(a => a.GetType(viewName, false)).FirstOrDefault(t => t != null);
            if (viewType == null)
                throw new InvalidOperationException($"Unable to find a view of type {viewName} for view model {modelType}");
            return viewType;
        }

        private static void BindViewToModel(UIElement view, object model)
        {
            if (view is FrameworkElement element)
                element.DataContext = model;
            Xaml.View.SetActionTarget(view, model);
            (model as IViewAware)?.AttachView(view);
        }
    }

    public interface IWindowManager
    {
        void ShowWindow(object viewModel);
        bool? ShowDialog(object viewModel, IViewAware ownerViewModel = null);
    }

    public class WindowManager : IWindowManager
    {
        private readonly ViewManager _viewManager;
        private readonly Func<Window> _getActiveWindow;

        internal WindowManager(ViewManager viewManager, Func<Window> getActiveWindow)
        {
            _viewManager = viewManager;
            _getActiveWindow = getActiveWindow;
        }

        public void ShowWindow(object viewModel)
        {
            CreateWindow(viewModel, false, null).Show();
        }

        /// <summary>
        /// Shows a modal window owned by the owner view model's window (or the active window);
        /// returns its dialog result.
        /// </summary>
        public bool? ShowDialog(object viewModel, IViewAware ownerViewModel = null)
        {
            return CreateWindow(viewModel, true, ownerViewModel).ShowDialog();
        }

        private Window CreateWindow(object viewModel, bool isDialog, IViewAware ownerViewModel)
        {
            UIElement view = _viewManager.CreateAndBindViewForModelIfNecessary(viewModel);
            if (!(view is Window window))
                throw new InvalidOperationException($"The view of {viewModel.GetType()} is a {view.GetType()}, not a Window");

            if (viewModel is IHaveDisplayName && BindingOperations.GetBindingBase(window, Window.TitleProperty) == null)
                window.SetBinding(Window.TitleProperty, new Binding(nameof(IHaveDisplayName.DisplayName)) { Mode = BindingMode.TwoWay });

            if (isDialog)
            {
                Window owner = ownerViewModel?.View is UIElement ownerView ? Window.GetWindow(ownerView) : _getActiveWindow();
                if (owner != null && owner != window)
                    window.Owner = owner;
            }

            new WindowConductor(window, viewModel, isDialog);
            return window;
        }

        /// <summary>Ties one window's life to its view model's screen life cycle.</summary>
        private sealed class WindowConductor : IChildDelegate
        {
            private readonly Window _window;
            private readonly object _viewModel;
            private readonly bool _isDialog;
            private bool _closingFromViewModel;

            public WindowConductor(Window window, object viewModel, bool isDialog)
            {
                _window = window;
                _viewModel = viewModel;
                _isDialog = isDialog;

                if (viewModel is IChild child)
                    child.Parent = this;

                // The screen is active while its window is shown and not minimised.
                if (window.WindowState != WindowState.Minimized)
                    ScreenExtensions.TryActivate(viewModel);

                window.StateChanged += WindowStateChanged;
                window.Closing += WindowClosing;
                window.Closed += WindowClosed;
            }

            private void WindowStateChanged(object sender, EventArgs e)
            {
                if (_window.WindowState == WindowState.Minimized)
                    ScreenExtensions.TryDeactivate(_viewModel);
                else
                    ScreenExtensions.TryActivate(_viewModel);
            }

            private async void WindowClosing(object sender, CancelEventArgs e)
            {
                if (e.Cancel || _closingFromViewModel || !(_viewModel is IGuardClose guard))
                    return;
                var canCloseTask = guard.CanCloseAsync();
                if (canCloseTask.IsCompleted)
                {
                    e.Cancel = !canCloseTask.Result;
                    return;
                }
                // The answer comes later: keep the window open and close it once allowed.
                e.Cancel = true;
                if (await canCloseTask)
                {
                    _closingFromViewModel = true;
                    _window.Close();
                }
            }

            private void WindowClosed(object sender, EventArgs e)
            {
                _window.StateChanged -= WindowStateChanged;
                _window.Closing -= WindowClosing;
                _window.Closed -= WindowClosed;
                ScreenExtensions.TryClose(_viewModel);
                if (_viewModel is IChild child && child.Parent == this)
                    child.Parent = null;
            }

            public async void CloseItem(object item, bool? dialogResult = null)
            {
                if (item != _viewModel)
                    return;
                if (_viewModel is IGuardClose guard && !await guard.CanCloseAsync())
                    return;
                _closingFromViewModel = true;
                // Setting DialogResult closes a modal window; a plain window is closed directly.
                if (dialogResult != null && _isDialog)
                    _window.DialogResult = dialogResult;
                else
                    _window.Close();
            }
        }
    }
}
