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
    }
}
