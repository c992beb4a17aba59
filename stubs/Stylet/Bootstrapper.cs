// Stand-in for the Stylet package (not served here): the bootstrapper. The ApplicationLoader hands
// it the WPF Application; on Startup it builds the IoC container (default bindings for the window
// manager, message box and view config, then the app's ConfigureIoC), routes Execute to the
// application's dispatcher and shows the root view model's window. The view manager it makes also
// serves the View.Model attached property.
using System;
using System.Linq;
using System.Windows;
using StyletIoC;

namespace Stylet
{
    public abstract class BootstrapperBase
    {
        public Application Application { get; private set; }

        public string[] Args { get; private set; } = new string[0];

        /// <summary>Called by the ApplicationLoader with the running application.</summary>
        internal void Setup(Application application)
        {
            Application = application ?? throw new ArgumentNullException(nameof(application));
            Execute.Dispatcher = new ApplicationDispatcher(application.Dispatcher);
            application.Startup += (sender, e) => Start(e.Args);
        }

        public void Start(string[] args)
        {
            Args = args ?? new string[0];
            ConfigureBootstrapper();
            Launch();
        }

        protected abstract void ConfigureBootstrapper();

        protected abstract void Launch();

        /// <summary>The application's active window, else its main window.</summary>
        public virtual Window GetActiveWindow()
        {
            if (Application == null)
                return null;
            return Application.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? Application.MainWindow;
        }
    }

    public abstract class Bootstrapper<TRootViewModel> : BootstrapperBase where TRootViewModel : class
    {
        private TRootViewModel _rootViewModel;

        protected IContainer Container { get; private set; }

        protected virtual TRootViewModel RootViewModel => _rootViewModel ?? (_rootViewModel = Container.Get<TRootViewModel>());

        protected override void ConfigureBootstrapper()
        {
            var builder = new StyletIoCBuilder();
            // Defaults, replaced by any binding the application makes for the same service.
            var viewManager = new ViewManager(() => Container.Get<ViewManagerConfig>());
            // View.Model finds the views of child view models through the same view manager.
            Xaml.View.ViewManager = viewManager;
            builder.BindWeak(typeof(IWindowManager)).ToInstance(new WindowManager(viewManager, GetActiveWindow));
            builder.BindWeak(typeof(IMessageBoxViewModel)).To(typeof(MessageBoxViewModel));
            builder.BindWeak(typeof(ViewManagerConfig)).ToInstance(new ViewManagerConfig
            {
                ViewFactory = Activator.CreateInstance,
                ViewAssemblies = new System.Collections.Generic.List<System.Reflection.Assembly> { GetType().Assembly },
            });
            ConfigureIoC(builder);
            Container = builder.BuildContainer();
        }

        /// <summary>Adds the application's bindings to the container being built.</summary>
        protected virtual void ConfigureIoC(IStyletIoCBuilder builder)
        {
        }

        protected override void Launch()
        {
            Container.Get<IWindowManager>().ShowWindow(RootViewModel);
        }
    }
}
