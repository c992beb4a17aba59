/*
 * Starts the WPF application: the bootstrapper gets an extra DI module built from the logger, a
 * resource initializer wraps it, and an application instance receives these plus a dispatcher
 * exception callback before InitializeApplication runs. UI exceptions that nothing else handles
 * are unwrapped and passed on to the injected handler.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Base.Ui.WPF;
using Fennetor.Core.Logging;
using EvidenceCenter.Base.Exceptions;
using EvidenceCenter.Ui.Controller;
using Triage.Ui.Controller;

public class AppLauncher
{
    private readonly TaskLogger logger;
    private readonly Action<IBasicLogger, object, Exception> unhandledExceptionHandler;

    public AppLauncher(TaskLogger logger, Action<IBasicLogger, object, Exception> unhandledExceptionHandler)
    {
        this.logger = logger;
        this.unhandledExceptionHandler = unhandledExceptionHandler;
    }

    public void StartApplication()
    {
        var bootstrapper = new Triage.Ui.Bootstrapper();
        bootstrapper.IncludeAdditionalDIModule(new AppServicesModule(logger));
        var resourceInitializer = new ResourceInitializer(bootstrapper, logger);
        var applicationInstance = new ApplicationInstance(
            OnDispatcherUnhandledException,
            resourceInitializer,
            null,
            ShutdownMode.OnMainWindowClose,
            null);
        applicationInstance.InitializeApplication();
    }

    private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs eventArgs)
    {
        // Setting Handled to true stops WPF from ending the application for this exception.
        eventArgs.Handled = true;
        Exception exceptionUnpacked = ExceptionHelper.UnpackTargetInvocationException(eventArgs.Exception);
        // Non-fatal exceptions are wrapped in RecoverableException. Fatal ones go on only
        // unpacked.
        if (!ExceptionHelper.IsFatalException(exceptionUnpacked))
            exceptionUnpacked = new RecoverableException("Unhandled exception in UI occurred", exceptionUnpacked);

        var edge = unhandledExceptionHandler;
        // With a null handler, the exception is marked handled and then dropped.
        if (edge != null)
            edge(logger, sender, exceptionUnpacked);
    }
}

internal sealed class OptionsPersister : OptionsSaver
{
}
