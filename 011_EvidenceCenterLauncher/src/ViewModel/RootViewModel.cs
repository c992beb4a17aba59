/*
 * Starts as the splash window, checks the licence on a background task, and then either launches
 * the main program or hands off to the licence wizard. A valid licence, or a wizard that finishes
 * with Success, goes through SplashScreenReadyToShowMainWindow to RunApplication. RunApplication
 * starts a worker and, if the wizard was shown, swaps it back for the splash. The worker finds the
 * executable, starts it with a named event in its arguments, and waits for that event before
 * ending the launcher. Each way out goes through Exit, which stores the window position and
 * terminates the process. The shared features manager and licence data live in
 * ApplicationEnvironment.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Fennetor.Core.License;
using EvidenceCenter.Launcher.FeaturesManager;
using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Launcher.Licensing;
using EvidenceCenter.Launcher.Protection;
using EvidenceCenter.Launcher.View;
using EvidenceCenter.Launcher.ViewModel.LicenseWizard;
using EvidenceCenter.Ui.WPF.Localization;
using Microsoft.Xaml.Behaviors.Core;
using Stylet;

namespace EvidenceCenter.Launcher.ViewModel;

[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
public sealed class RootViewModel : SimpleViewModelBase
{
    /// <summary>
    /// Looked up first next to the launcher, then in an App subfolder; see RunApplicationWorker.
    /// </summary>
    private const string AppToRunName = "Fennetor.Triage.App.exe";
    private const string LaunchEventNamePrefix = "Launch_";
    /// <summary>
    /// Fixed wizard size that Exit stores when leaving from the wizard, since only the wizard's
    /// Left and Top are read from its view model.
    /// </summary>
    private const double LicenseWizardWindowHeight = 614;
    private const double LicenseWizardWindowWidth = 788;

    private readonly ISplashScreenViewModel _splashScreenViewModel;
    private bool _isDraggable;
    private double _top;
    private double _left;
    private double _height;
    private double _width;
    private bool _closeTrigger;

    /// <summary>
    /// Static, so each new RootViewModel replaces it; Exit and RunApplication reach the wizard's
    /// position and view through it.
    /// </summary>
    public static ILicenseWizardWindowViewModel LicenseWizardViewModel { get; private set; }

    public RootViewModel(
        ILicenseWizardWindowViewModel licenseWizardViewModel,
        ISplashScreenViewModel splashScreenViewModel,
        IWindowManager windowManager)
    {
        // Stays true until ShowLicenseWizard clears it; RunApplication reads it to decide whether
        // the wizard must be hidden and this window shown again.
        _isSplashScreen = true;
        ApplicationEnvironment.WindowManager = windowManager;
        LicenseWizardViewModel = licenseWizardViewModel;
        LicenseWizardViewModel.LicenseWizardDialogFinished += OnLicenseWizardDialogFinished;
        LoadedCommand = new ActionCommand(Loaded);
        IsDraggable = true;
        DisplayName = "Triage";

        _splashScreenViewModel = splashScreenViewModel;
        _splashScreenViewModel.Close += (s, e) => Exit();
        ActiveItem = _splashScreenViewModel;
        _splashScreenViewModel.LicenseType = LicenseType.Reader;
        // The licence check runs off the UI thread. Only the wizard display is marshalled back,
        // while the valid path calls SplashScreenReadyToShowMainWindow from this task and
        // RunApplication does its own UI dispatch.
        Task.Factory.StartNew(() =>
        {
            var licensingStatus = CheckLicense();
            if (licensingStatus == LicensingStatus.Valid)
            {
                SplashScreenReadyToShowMainWindow();
                return;
            }

            Execute.OnUIThread(() => ShowLicenseWizard(licensingStatus));
        });
    }

    /// <summary>
    /// Reads the licence file and checks its dongle or activated licence; anything but Valid
    /// sends the user to the licence wizard.
    /// </summary>
    private LicensingStatus CheckLicense()
    {
        if (!LoadFeatures())
        {
            return LicensingStatus.NoFeaturesFile;
        }

        ApplicationEnvironment.LicenseInformation = Information.GetInformation(ApplicationEnvironment.FeaturesManager);
        return ApplicationEnvironment.LicenseInformation.Refresh();
    }

    /// <summary>
    /// Hides the splash and opens the wizard on the page for the status.
    /// </summary>
    private void ShowLicenseWizard(LicensingStatus licensingStatus)
    {
        _isSplashScreen = false;
        (View as Window)?.Hide();
        LicenseWizardViewModel.SetControl(licensingStatus);
        ApplicationEnvironment.WindowManager.ShowWindow(LicenseWizardViewModel);
    }

    /// <summary>
    /// A successful wizard starts the main program; leaving it ends the launcher.
    /// </summary>
    private void OnLicenseWizardDialogFinished(object sender, LicenseWizardResultEventArgs args)
    {
        if (args.LicenseWizardDialogResult == LicenseWizardDialogResult.Success)
        {
            SplashScreenReadyToShowMainWindow();
            return;
        }

        Exit(true);
    }

    private bool _isSplashScreen;

    public ICommand LoadedCommand { get; set; }

    public bool IsDraggable
    {
        get => _isDraggable;
        set => SetAndNotify(ref _isDraggable, value);
    }

    /// <summary>
    /// Hooks dragging once when the view loads; IsDraggable is read only here, so changing it later
    /// neither adds nor removes the handler.
    /// </summary>
    private void Loaded(object obj)
    {
        if (!IsDraggable)
        {
            return;
        }
        if (obj is Window window)
        {
            window.MouseLeftButtonDown += (sender, args) => window.DragMove();
        }
    }

    private bool LoadFeatures()
    {
        // Stored globally before validation so that CheckLicense, RunApplication and the static
        // FeaturesManager property all use the same instance.
        var featureManager = new FeaturesManager.FeaturesManager();
        ApplicationEnvironment.FeaturesManager = featureManager;
        //// init on UI thread
        Execute.OnUIThread(() => _splashScreenViewModel.ValidateLicense(featureManager));

        return featureManager.IsConfigurationValid;
    }

    public static FeaturesManager.FeaturesManager FeaturesManager => ApplicationEnvironment.FeaturesManager;

    /// <summary>
    /// The window top position
    /// </summary>
    public double Top
    {
        get => _top;
        set => SetAndNotify(ref _top, value);
    }

    /// <summary>
    /// The window left position
    /// </summary>
    public double Left
    {
        get => _left;
        set => SetAndNotify(ref _left, value);
    }

    /// <summary>
    /// The window height
    /// </summary>
    public double Height
    {
        get => _height;
        set => SetAndNotify(ref _height, value);
    }

    /// <summary>
    /// The window width
    /// </summary>
    public double Width
    {
        get => _width;
        set => SetAndNotify(ref _width, value);
    }

    public void Exit(bool isFromLicenseWizard = false)
    {
        if (isFromLicenseWizard)
        {
            // Stores the wizard's position with the fixed wizard size instead of this window's
            // bounds.
            CommonWindow.StoreLocationOptions(LicenseWizardViewModel.Left, LicenseWizardViewModel.Top,
                LicenseWizardWindowHeight, LicenseWizardWindowWidth);
        }
        else
        {
            CommonWindow.StoreLocationOptions(Left, Top, Height, Width);
        }

        // Terminates the whole process with exit code 0, so statements after a call to Exit are
        // not reached.
        Environment.Exit(0);
    }

    public bool CloseTrigger
    {
        get { return _closeTrigger; }
        set
        {
            _closeTrigger = value;
            RaisePropertyChanged("CloseTrigger");
        }
    }

    public void RaisePropertyChanged(string propertyName)
    {
        var handler = PropertyChanged;
        handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public event PropertyChangedEventHandler PropertyChanged;

    private const string LauncherArgumentPrefix = "--";
    private const string LaunchEventArgument = LauncherArgumentPrefix + "launch_event_name";

    private void RunApplication()
    {
        Task.Factory.StartNew(RunApplicationWorker);
        Execute.OnUIThread(() =>
        {
            // Close license wizard window and show splash
            if (!_isSplashScreen)
            {
                // Runs on the UI thread; the splash is refreshed from the same features manager
                // before this window is shown again in place of the wizard.
                var view = ((IViewAware)LicenseWizardViewModel).View as Window;
                view?.Hide();

                _splashScreenViewModel.ValidateLicense(ApplicationEnvironment.FeaturesManager);
                ApplicationEnvironment.WindowManager.ShowWindow(this);
            }
        });
    }

    private static string GetExecutableDirectory()
    {
        return AppDomain.CurrentDomain.BaseDirectory;
    }

    private void RunApplicationWorker()
    {
        var portableRootPath = GetExecutableDirectory();
        var appToRunPath = Path.Combine(portableRootPath, AppToRunName);

        // Example: with the launcher in <root>, it tries <root>\<exe> and then <root>\App\<exe>;
        // if neither exists, the launcher exits without a message.
        if (!File.Exists(appToRunPath))
        {
            appToRunPath = Path.Combine(portableRootPath, "App", AppToRunName);

            if (!File.Exists(appToRunPath))
            {
                Exit();
                return;
            }
        }

        // Both variables hold the launcher folder, even when the executable was found in the App
        // subfolder.
        Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", portableRootPath);
        Environment.SetEnvironmentVariable("ReaderPortablePath", portableRootPath);

        // A new GUID for each run keeps the event name unique, for example Launch_ followed by the
        // 36-character GUID text.
        var eventName = LaunchEventNamePrefix + Guid.NewGuid();

        // The event argument always comes first, as --launch_event_name=<name>, and the started
        // process is given this name to signal.
        StringBuilder args = new($"{LaunchEventArgument}={eventName}");

        // CopyProcessArguments
        var arguments = Environment.GetCommandLineArgs();

        // GetCommandLineArgs includes the launcher path as its first element. Only elements that
        // start with - are passed on, each in quotes. Example: launcher -x data gives
        // --launch_event_name=Launch_<guid> "-x", and data is dropped.
        if (arguments.Any())
        {
            args.Append(' ');
                
            // Copy all arguments with - prefix
            args.Append(string.Join(" ", arguments
                .Where(arg => arg.StartsWith("-")).Select(arg => "\"" + arg + "\"")));
        }

        // Create the Wait Event Object for the process to signal when the main application has initialized
        using var waitHandle = new EventWaitHandle(false, EventResetMode.ManualReset, eventName, out var fireAndForget);
        // createdNew is false when an event with this name already exists; the launcher then exits
        // rather than wait on an event it did not create.
        if (!fireAndForget)
        {
            Exit();
            return;
        }

        // Asks about elevation only when not already running as administrator; the answer is
        // passed to StartMainApp.
        var isRequiredAdminPrivileges = !ProcessStartHelper.IsAdministrator() && MessageBoxHelper.AskForElevatedPrivileges();

        Process process = null;
        try
        {
            process = ProcessStartHelper.StartMainApp(appToRunPath, args.ToString(), isRequiredAdminPrivileges);
            // Each loop pass waits up to one second, so the 600 cap gives about ten minutes. A
            // signal or the timeout ends the loop with the process still running, and finally then
            // exits without a message.
            var totalSecondsElapsed = 0;
            // Wait for the Main App to finish loading and signal before closing this process
            while (!waitHandle.WaitOne(1000) && totalSecondsElapsed < 600)
            {
                totalSecondsElapsed += 1;

                // User chose not to start the main application
                if (process == null)
                {
                    // Falls through to finally, where the null process also triggers the error
                    // message.
                    break;
                }
                // Exit if process finished working
                if (process.HasExited)
                {
                    // The return still runs finally, which shows the error message and then ends
                    // the launcher.
                    return;
                }
            }
        }
        finally
        {
            // Shown only when the main program never started or has already ended; the signalled
            // and timed-out cases skip it.
            if (process == null || process.HasExited)
            {
                // The worker blocks on this event until the message box on the UI thread is
                // dismissed, so Exit cannot end the process while the message is open.
                var autoResetEvent = new ManualResetEvent(false);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MessageBoxHelper.ShowErrorMessageBox(Locale.PropertiesTerms.BecWasKilledMessage, Locale.PropertiesTerms.BecWasKilledTitle, false);
                    autoResetEvent.Set();
                });
                autoResetEvent.WaitOne();
            }
            // Reached on every path out of the try, including an exception from StartMainApp.
            Exit();
        }
    }

    private void OnCloseCalled(object s, EventArgs e)
    {
        Exit();
    }

    private void SplashScreenReadyToShowMainWindow()
    {
        // Called from the constructor's background task or from the wizard's finish event; both
        // paths reach RunApplication, which does its own UI-thread work.
        FileHelper.SetApplicationRootFolder();
        RunApplication();
    }
}
