/*
 * Creates or reuses the WPF Application, attaches the startup, startup-finished and
 * unhandled-exception callbacks, loads resources, and then runs the dispatcher loop. The
 * constructor only stores its arguments. InitializeApplication does all the work and blocks until
 * the application shuts down.
 */
using Fennetor.Core.Logging;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement.ResourceManagement;
using EvidenceCenter.ViewDataProvider.Resources;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Base.Ui.WPF.Managers;

namespace Base.Ui.WPF;

public class ApplicationInstance
{
    private readonly Action<object, DispatcherUnhandledExceptionEventArgs> _dispatcherUnhandledException;
    private readonly IResourceInitializer _resourceInitializer;
    private readonly ShutdownMode _shutdownMode;
    private readonly Func<Application, Task> _onApplicationStartupAsync;
    private readonly Action<Application> _registerOnApplicationStartupFinished;
    
    public ApplicationInstance(Action<object, DispatcherUnhandledExceptionEventArgs> dispatcherUnhandledException,
        IResourceInitializer resourceInitializer, Action<Application> registerOnApplicationStartupFinished = null,
        ShutdownMode shutdownMode = ShutdownMode.OnMainWindowClose, Func<Application, Task> onApplicationStartupAsync = null)
    {
        _dispatcherUnhandledException = dispatcherUnhandledException;
        _resourceInitializer = resourceInitializer;
        _shutdownMode = shutdownMode;
        _onApplicationStartupAsync = onApplicationStartupAsync;
        _registerOnApplicationStartupFinished = registerOnApplicationStartupFinished;
    }

    public void InitializeApplication()
    {
        // An existing Application.Current is reused as it is, so the given shutdown mode is
        // applied only when a new Application is created here.
        var application = Application.Current ?? new Application { ShutdownMode = _shutdownMode };
        if (_onApplicationStartupAsync != null)
        {
            // Startup fires only after Run is called, so this callback runs after the resources
            // below have been initialized.
            application.Startup += async (s, a) => await _onApplicationStartupAsync.Invoke((Application)s).ConfigureAwait(false);
        }

        // This is invoked before Run, so the callback gets the application before startup and can
        // attach its own handlers.
        _registerOnApplicationStartupFinished?.Invoke(application);

        InitializeResources();

        // The exception delegate is invoked without a null check, so it must be supplied.
        application.DispatcherUnhandledException +=
            (sender, args) => _dispatcherUnhandledException.Invoke(sender, args);
        // Run blocks until shutdown. With the default OnMainWindowClose, that happens when the
        // main window closes.
        application.Run();
    }

    private void InitializeResources()
    {
        _resourceInitializer.InitializeResources();
        // The trace is skipped when no logger instance is set.
        ApplicationInstanceLogger.Instance?.Trace("Mock wpf application is updated");
    }
}
