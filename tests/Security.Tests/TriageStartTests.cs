using System;
using Xunit;

// Mono 6.8's runtime crashes now and then when test classes load the library's types on
// several threads at once: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>
    /// The rules the triage app's start (Bootstrapper2.Run) rests on, through the classes it uses.
    /// </summary>
    [Collection("TriageSettings")]
    public class TriageStartTests
    {
        private static bool LoadTriageSettings(out string settingsPath)
        {
            // The same call Bootstrapper2.Run makes first.
            return AppSettingsManager.TryLoadSettings<Triage.Properties.Settings>(
                () => Triage.Properties.Settings.Default,
                settings => settings.UpgradeRequired,
                settings => settings.UpgradeRequired = false,
                out settingsPath);
        }

        [Fact]
        public void SettingsLoad_UpgradeRequired_IsClearedAndSaved()
        {
            // As on a first start or after an update: the default value is True.
            Triage.Properties.Settings.Default.UpgradeRequired = true;

            bool corrupted = LoadTriageSettings(out string settingsPath);

            Assert.False(corrupted);
            Assert.Null(settingsPath);
            Assert.False(Triage.Properties.Settings.Default.UpgradeRequired);
            // A fresh instance reads the saved value back.
            Assert.False(new Triage.Properties.Settings().UpgradeRequired);
        }

        [Fact]
        public void SettingsLoad_NoUpgradeRequired_SavesNothing()
        {
            var settings = Triage.Properties.Settings.Default;
            settings.UpgradeRequired = false;
            settings.Save();
            settings.EsHeapSizeGb = 7;

            bool corrupted = LoadTriageSettings(out _);

            Assert.False(corrupted);
            // The unsaved change stays in memory only: nothing was saved on this path.
            Assert.Equal(7, Triage.Properties.Settings.Default.EsHeapSizeGb);
            Assert.Equal(3, new Triage.Properties.Settings().EsHeapSizeGb);
            settings.Reload();
        }

        [Fact]
        public void AppRoot_IsPublishedWithOneTrailingSeparator()
        {
            // The start's first step publishes the application folder (here the portable path,
            // which takes priority) in BecAppRootFolder.
            string portable = System.Environment.GetEnvironmentVariable("EvidenceCenterPortablePath");
            string published = System.Environment.GetEnvironmentVariable("BecAppRootFolder");
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "triage-root");
            char separator = System.IO.Path.DirectorySeparatorChar;
            try
            {
                System.Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", folder);
                AppRootInitializer.InitializeAppRootFolder();
                Assert.Equal(folder + separator, System.Environment.GetEnvironmentVariable("BecAppRootFolder"));

                // A folder that already ends in a separator gets no second one.
                System.Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", folder + separator);
                AppRootInitializer.InitializeAppRootFolder();
                Assert.Equal(folder + separator, System.Environment.GetEnvironmentVariable("BecAppRootFolder"));
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", portable);
                System.Environment.SetEnvironmentVariable("BecAppRootFolder", published);
            }
        }

        [Fact]
        public void SettingsLoad_CorruptUserConfig_IsDeletedAndStartGoesOn()
        {
            string userConfig = System.Configuration.ConfigurationManager
                .OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(userConfig));
            const string broken = "<configuration><userSettings>";
            System.IO.File.WriteAllText(userConfig, broken);
            try
            {
                bool corrupted = LoadTriageSettings(out string settingsPath);

                // The unreadable file was deleted: nothing to report, start-up goes on.
                Assert.False(corrupted);
                Assert.Null(settingsPath);
                Assert.False(System.IO.File.Exists(userConfig) && System.IO.File.ReadAllText(userConfig) == broken);
            }
            finally
            {
                Triage.Properties.Settings.Default.Reload();
            }
        }

        /// <summary>
        /// Runs body with the application folder (the launcher's portable path) set to a fresh
        /// temp folder, as the launcher sets it before it starts the triage app.
        /// </summary>
        private static void InAppFolder(Action<string> body)
        {
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "triage-start-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(folder);
            string portable = Environment.GetEnvironmentVariable("EvidenceCenterPortablePath");
            try
            {
                Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", folder);
                body(folder);
            }
            finally
            {
                Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", portable);
                System.IO.Directory.Delete(folder, true);
            }
        }

        [Theory]
        [InlineData("2001.05.01 10:00:00", "true", true)]
        [InlineData("2001.05.01 10:00:00", "false", false)]
        [InlineData("2001.05.01 10:00:00", null, false)]
        [InlineData("2099.05.01 10:00:00", "true", false)]
        public void LicenceGate_StopsOnlyAnExpiredLicenceWithStrictExpiry(string expiration, string strict, bool stops)
        {
            InAppFolder(folder =>
            {
                var features = strict == null
                    ? new[] { ("LicenseExpiration", expiration) }
                    : new[] { ("LicenseExpiration", expiration), ("StrictExpirationDate", strict) };
                System.IO.File.WriteAllText(System.IO.Path.Combine(folder, Fennetor.Core.License.Features.LicenseUncompressedFile),
                    Part011.FeaturesManagerTests.Licence(features));

                // The licence the start reads (InitializeFeatures): the one in the app folder.
                var manager = new EvidenceCenter.Launcher.FeaturesManager.FeaturesManager();

                Assert.True(manager.IsConfigurationValid);
                // The two reads of the start's gate: only both together open the portal and stop.
                Assert.Equal(stops, manager.IsLicenseExpired && manager.HasFeature("StrictExpirationDate"));
            });
        }

        [Fact]
        public void NoLicenceInAppFolder_EndsStartUp()
        {
            InAppFolder(folder =>
                Assert.False(new EvidenceCenter.Launcher.FeaturesManager.FeaturesManager().IsConfigurationValid));
        }

        [Fact]
        public void LogWriters_AreMadeInTheTriageFolderOfTheAppFolder()
        {
            InAppFolder(folder =>
            {
                var resolver = new LogPathResolver(new Base.Ui.WPF.BrandManager.BrandManager("Triage", "Triage Help.pdf", true, null));

                string triage = resolver.EnsuredTriageFolder;
                TaskLogger first = resolver.CreateLogWriter("AppLog");
                TaskLogger second = resolver.CreateLogWriter("AppLog");

                Assert.Equal(System.IO.Path.Combine(folder, "Triage"), triage);
                Assert.True(System.IO.Directory.Exists(triage));
                Assert.Equal(System.IO.Path.Combine(triage, "Logs"), System.IO.Path.GetDirectoryName(first.LogFile));
                Assert.Contains("AppLog", System.IO.Path.GetFileName(first.LogFile));
                // Each writer gets a file of its own.
                Assert.NotEqual(first.LogFile, second.LogFile);
                Assert.True(System.IO.File.Exists(first.LogFile));
            });
        }

        [Fact]
        public void TriageFolder_ThatCannotBeMade_IsEmpty()
        {
            InAppFolder(folder =>
            {
                // The app folder is a file, so no folder can be made inside it; the start then ends
                // quietly on the empty folder.
                string file = System.IO.Path.Combine(folder, "not-a-folder");
                System.IO.File.WriteAllText(file, "x");
                Environment.SetEnvironmentVariable("EvidenceCenterPortablePath", file);

                var resolver = new LogPathResolver(new Base.Ui.WPF.BrandManager.BrandManager("Triage", "Triage Help.pdf", true, null));

                Assert.Equal(string.Empty, resolver.EnsuredTriageFolder);
            });
        }

        [Fact]
        public void IoConfiguration_OfTheStart_RootsAppDataInTheTriageFolderUntilShutDown()
        {
            InAppFolder(folder =>
            {
                // The configuration Bootstrapper2.CreateConfiguration builds, applied as the start does.
                var info = new Fennetor.IO.Interfaces.ConfigurationInfo { AppDataRootDir = folder, LicenseFileName = "", PostgresFolderName = "postgres", PostgresBinFolderName = "bin", SqliteModelFolderName = "sqlite", PostgresModelFolderName = "model", SignatureContainerDefElementName = "triage" };
                AppPaths.ApplyConfiguration(new Fennetor.IO.Interfaces.Configuration(new Fennetor.IO.Model.Common.CommonEwfImageModel(),
                    new Fennetor.IO.Model.Common.CommonIoEngineModel(info, false), new Fennetor.IO.Model.Common.CommonFileInfoModel(),
                    new Fennetor.IO.Model.Common.CommonFileStreamModel(), new Fennetor.IO.Model.Common.CommonDirectoryInfoModel(),
                    new Fennetor.IO.Model.Common.CommonFileSystemCacheModel(), new WindowsDiskModel(),
                    new WickrKeyModel()));
                var logger = new TaskLogger(System.IO.Path.Combine(folder, "AppLog.txt"));
                Fennetor.IO.Configuration.ChangeLogger(logger, false);
                string executableFolder = Fennetor.IO.Path.ApplicationExecutableFolder;
                try
                {
                    Assert.Equal(folder, AppPaths.GetAppDataRoot());
                    Assert.Same(logger, Fennetor.IO.Configuration.Logger);
                    // The database model folders sit beside the executable, not in the app data root.
                    Assert.Equal(System.IO.Path.Combine(executableFolder, "sqlite"), Fennetor.IO.Configuration.GetDbModelFolder(EvidenceCenter.Database.DbEngine.Sqlite));
                    Assert.Equal(System.IO.Path.Combine(executableFolder, "postgres", "model"), Fennetor.IO.Configuration.GetDbModelFolder(EvidenceCenter.Database.DbEngine.Postgres));
                    Assert.Equal(System.IO.Path.Combine(executableFolder, "postgres", "bin"), Fennetor.IO.Configuration.PostgresBinDataPath);
                }
                finally
                {
                    // The start's last step.
                    Fennetor.IO.Configuration.UninitializeAppLayer();
                }
                Assert.Throws<NullReferenceException>(() => Fennetor.IO.Configuration.AppDataRootDir);
            });
        }

        [Fact]
        public void TaskManagerOfTheStart_RunsQueuedWorkAndCountsItUntilDone()
        {
            // Bootstrapper2 installs the triage task manager as AppServices.Catalog; the main window
            // asks it for unfinished tasks before closing.
            ITaskScheduler saved = AppServices.Catalog;
            AppServices.Catalog = CaseTaskManager.Instance;
            try
            {
                using (var release = new System.Threading.ManualResetEventSlim())
                using (var ran = new System.Threading.ManualResetEventSlim())
                {
                    AppServices.Catalog.QueueUserTaskItemInThreadPool(() => { release.Wait(); ran.Set(); }, "held");
                    Assert.True(CaseTaskManager.Instance.HasUnfinishedTasks());

                    release.Set();
                    Assert.True(ran.Wait(5000));
                    Assert.True(SpinUntil(() => !CaseTaskManager.Instance.HasUnfinishedTasks()));
                }

                // A failing item is counted as finished too, and its exception goes no further.
                using (var failed = new System.Threading.ManualResetEventSlim())
                {
                    AppServices.Catalog.QueueUserTaskItem(state => { failed.Set(); throw new InvalidOperationException("work item fails"); }, "failing");
                    Assert.True(failed.Wait(5000));
                    Assert.True(SpinUntil(() => !CaseTaskManager.Instance.HasUnfinishedTasks()));
                }
            }
            finally
            {
                AppServices.Catalog = saved;
            }
        }

        private static bool SpinUntil(Func<bool> condition)
        {
            return System.Threading.SpinWait.SpinUntil(condition, 5000);
        }
    }
}
