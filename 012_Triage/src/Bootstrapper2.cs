/*
 * Starts the Triage WPF application and wires shared services before the UI runs. Run is the only
 * path: it loads user settings, registers a features manager, builds branding, logging and storage
 * configuration into static holders such as AppServices and EvidenceCenterGui, checks license
 * expiry, then hands control to AppLauncher. It returns early without a logger if settings are
 * corrupted, the feature configuration is invalid or no application folder is available. After the
 * launcher returns or throws, nested finally blocks uninitialize the app layer and then flush the
 * log. Errors from the launcher and unhandled AppDomain exceptions both end in ShowError.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using Fennetor.A;
using Fennetor.Core.Analyzers;
using Fennetor.Core.Helpers;
using Fennetor.Core.Logging;
using EvidenceCenter.Launcher.FeaturesManager;
using Fennetor.IO;
using Fennetor.IO.Interfaces;
using Fennetor.IO.Interfaces.Encryption;
using Fennetor.IO.Model.Common;
using Fennetor.Localization;
using Fennetor.Ui.Localization.Helpers;
using EvidenceCenter.Base;
using EvidenceCenter.Ui;
using EvidenceCenter.Ui.Helpers;
using ExceptionHelper = EvidenceCenter.Ui.Helpers.ExceptionHelper;
using ProcessStartHelper = EvidenceCenter.Ui.WPF.ProcessStartHelper;
using EvidenceCenter.Ui.Interface;
using EvidenceCenter.ViewDataProvider.Interfaces;
using Stylet;

internal class Bootstrapper2 {
    /// <summary>
    /// Log name handed to LogPathResolver.CreateLogWriter for the main application log.
    /// </summary>
    private const string LogName = "AppLog";

    /// <summary>
    /// WPF needs the UI thread to run in a single-threaded apartment, so the entry point carries
    /// STAThread.
    /// </summary>
    [STAThread]
    private static void Main() {
        Run();
    }

    private static Fennetor.IO.Interfaces.Configuration CreateConfiguration(string appDataRootDir, string licenseFileName, bool ioEngineFlag) {
        // Only the root folder, license file name and engine flag come from the caller. The
        // database folder names and the "triage" signature element name are fixed here.
        ConfigurationInfo configurationInfo = new ConfigurationInfo{AppDataRootDir = appDataRootDir, LicenseFileName = licenseFileName, PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model", SignatureContainerDefElementName = "triage"};
        return new Fennetor.IO.Interfaces.Configuration(new CommonEwfImageModel(), new CommonIoEngineModel(configurationInfo, ioEngineFlag), new CommonFileInfoModel(), new CommonFileStreamModel(), new CommonDirectoryInfoModel(), new CommonFileSystemCacheModel(), new WindowsDiskModel(), new WickrKeyModel());
    }

    private static void RegisterProfileHandlers() {
        // Both mappers are static delegates to ProfileHelper methods. They are assigned before the
        // UI starts, so later code reading AppServices finds them set.
        AppServices.ProfileMapper = new Func<IProfile, IProfileSearchStrategy>(ProfileHelper.GetProfileInfo);
        AppServices.ResultMapper = new Func<IProfileSearchStrategy, IProfileOperation>(ProfileHelper.ResolveProfileHandler);
    }

    private static void Run() {
        AppRootInitializer.InitializeAppRootFolder();

        string settingsPath;
        // The lambdas give the helper the default settings object and a way to read and clear its
        // UpgradeRequired flag. A true result is treated as corruption, and settingsPath names the
        // file shown to the user.
        bool settingsCorrupted = AppSettingsManager.TryLoadSettings<Triage.Properties.Settings>(
            () => Triage.Properties.Settings.Default,
            settings => settings.UpgradeRequired,
            settings => settings.UpgradeRequired = false,
            out settingsPath);
        // No logger exists yet, so the message box is the only report of the failure.
        if (settingsCorrupted) {
            MessageBox.Show("Settings file '" + settingsPath + "' is corrupted, try to delete it manually and restart application.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            return;
        }

        if (!InitializeFeatures()) {
            return;
        }

        // This read-back from the GUI singleton relies on InitializeFeatures having stored the
        // manager just above.
        IFeaturesManager featuresManager = EvidenceCenterGui.Instance.FeaturesManager;
        // Must be assigned before the culture is set below, which reads its Language property
        // ("English" by default).
        AppServices.AnalysisSettings = new AnalysisSettings();
        RegisterProfileHandlers();
        EvidenceCenterGui gui = EvidenceCenterGui.Instance;
        IBrandManager brandManager = new Base.Ui.WPF.BrandManager.BrandManager("Triage", "Triage Help.pdf", true, null);
        gui.BrandManager = brandManager;
        LogPathResolver logPathResolver = new LogPathResolver(brandManager);
        string appFolder = logPathResolver.EnsuredTriageFolder;
        // An empty folder ends startup silently, since the log location depends on it.
        if (string.IsNullOrEmpty(appFolder)) {
            return;
        }

        LocalizationHelper.SetProgramCultureFromLanguageName(AppServices.AnalysisSettings.Language);
        // The same writer is shared as the primary store, the task manager's logger through an
        // adapter, and, through the logger variable, the IO layer's logger.
        TaskLogger appLogger = logPathResolver.CreateLogWriter(LogName);
        AppServices.PrimaryStore = appLogger;
        Fennetor.TaskManager.Tasks.Logger = new BasicLoggerAdapter(appLogger);
        IBasicLogger logger = appLogger;
        logger.LogMessage("Setting application root folder");
        // Run passes an empty license file name and a false engine flag.
        AppPaths.ApplyConfiguration(CreateConfiguration(appFolder, "", false));
        Fennetor.IO.Configuration.ChangeLogger(logger, false);
        AppServices.Catalog = (ITaskScheduler)CaseTaskManager.Instance;

        try {
            InstallUnhandledExceptionHandler(logger);
            logger.LogMessage(featuresManager.FeatureFilePath);
            logger.LogMessage("Starting application.");
            logger.LogMessage("Product: " + brandManager.ProductFullNameWithBuild);
            logger.LogMessage("Application folder {0}", Fennetor.IO.Path.ApplicationFolder);
            logger.Trace("Application executable folder {0}", Fennetor.IO.Path.ApplicationExecutableFolder);
            logger.LogMessage("Checking support expiration time");
            logger.LogMessage("Checking license expiration time");
            // An expired license on its own is only logged. The application exits only when the
            // StrictExpirationDate feature is present; in that case the finally block calls
            // ShutdownApplication even if opening the personal cabinet throws.
            if (featuresManager.IsLicenseExpired) {
                logger.LogMessage("License expired");
                if (featuresManager.HasFeature("StrictExpirationDate")) {
                    try {
                        logger.LogMessage("Exiting");
                        ProcessStartHelper.Start(brandManager.PersonalCabinet);
                    } finally {
                        ShutdownApplication();
                    }
                    return;
                }
            }

            logger.LogMessage("Setting privileges");
            ProcessHelper.SetAllPrivileges(logger);
            logger.Trace("Application resources folder {0}", AppPaths.GetExecutableResourcesFolder());
            logger.Trace("Application options folder {0}", AppPaths.GetExecutableOptionsFolder());

            // The inner finally uninitializes the app layer whether the UI exits normally or
            // throws. The outer finally then flushes the log, so the shutdown messages are
            // written.
            try {
                EvidenceCenterGui.Instance.DependencyInjectionResolver = new Base.Ui.WPF.DependencyInjectionResolver();
                logger.LogMessage("Initialization completed, starting UI");
                // OnApplicationError takes an object, so it can bind to a delegate whose third
                // parameter is Exception.
                AppLauncher launcher = new AppLauncher(appLogger, new Action<IBasicLogger, object, Exception>(OnApplicationError));
                launcher.StartApplication();
            } finally {
                logger.LogMessage("Shutting down database");
                Fennetor.IO.Configuration.UninitializeAppLayer();
            }
        } finally {
            logger.Flush();
        }
    }

    /// <summary>
    /// Registers the features manager in both the GUI registry and AppServices, then reports whether
    /// its configuration is valid.
    /// </summary>
    private static bool InitializeFeatures() {
        // The same instance goes into both registries, so code reading either one sees the same
        // configuration and license state.
        FeaturesManager featuresManager = new FeaturesManager();
        EvidenceCenterGui.Instance.FeaturesManager = featuresManager;
        AppServices.FeaturesManager = featuresManager;
        return featuresManager.IsConfigurationValid;
    }

    private static void InstallUnhandledExceptionHandler(IBasicLogger logger) {
        // The lambda captures the application logger and is never detached, so it stays active for
        // the rest of the process.
        AppDomain.CurrentDomain.UnhandledException += (sender, args) => OnUnhandledException(logger, args);
    }

    private static void OnApplicationError(IBasicLogger logger, object sender, object exception) {
        ShowError(logger, exception);
    }

    private static void OnUnhandledException(IBasicLogger logger, UnhandledExceptionEventArgs args) {
        ShowError(logger, args.ExceptionObject);
    }

    /// <summary>
    /// Because the method is async void, callers do not wait for the error dialog. A null exception
    /// object is only traced and shows nothing.
    /// </summary>
    private static async void ShowError(IBasicLogger logger, object exception) {
        if (exception == null) {
            logger.Trace("Unhandled application thread exception with empty exception object");
            return;
        }
        await ExceptionHelper.SafeShowErrorAsync(logger, exception, false);
    }

    /// <summary>
    /// Public so that other code can request exit. It does nothing until a dependency injection
    /// resolver that can supply an IApplicationViewFactory is registered.
    /// </summary>
    public static void ShutdownApplication() {
        IDependencyInjectionResolver resolver = EvidenceCenterGui.Instance.DependencyInjectionResolver;
        if (resolver == null) {
            return;
        }
        IApplicationViewFactory viewFactory = resolver.GetTypeInstance<IApplicationViewFactory>();
        if (viewFactory == null) {
            return;
        }
        viewFactory.ApplicationExit();
    }

    /// <summary>
    /// Minimal settings for this entry point. Language and CrossCaseSettings have setters, and
    /// DefaultEncoding returns the system default. Every other property is get-only with no
    /// initializer, so it keeps its type default: null, false or zero.
    /// </summary>
    private class AnalysisSettings : IAnalysisSettings {
        public string Language { get; set; } = "English";
        public System.Text.Encoding DefaultEncoding {
            get {
                return System.Text.Encoding.Default;
            }
        }
        public string DefaultEncodingStr { get; }
        public bool LogProfileSearchFolders { get; }
        public bool ShowRecognizedFaces { get; }
        public double VideoKeyFramesChangeThreshold { get; }
        public double VideoKeyFrameSimilarity { get; }
        public bool ExtractKeyFrameAutomatically { get; }
        public string TextRecognitionLanguageKey { get; }
        public int FaceRecognitionMode { get; }
        public int SkinRecognitionMode { get; }
        public double VideoKeyFramesXSecondsForAFrame { get; }
        public bool IgnoreSmallImages { get; }
        public int MinImageSize { get; }
        public int UseImdiskMounting { get; }
        public int NumberOfCoresToUse { get; }
        public int JavaHeapSize { get; }
        public int EsXmsJvmParameter { get; }
        public int EsXmxJvmParameter { get; }
        public string DateFormat { get; }
        public string TimeFormat { get; }
        public string VolatilityDirectoryPath { get; }
        public bool IsVolatilityAvailable { get; }
        public bool IsVolatilityEnabled { get; }
        public float VolatilityVersion { get; }
        public SearchSettings SearchSettings { get; }
        public CrossCaseSettings CrossCaseSettings { get; set; }
        public string CustomSignature { get; }
        public HashAnalysisSettings HashAnalysisSettings { get; }
        public YaraScanSettings YaraScanSettings { get; }
        public SigmaSettings SigmaSettings { get; }
        public string SessionId { get; }
        public string ClamAvPath { get; }
    }
}
