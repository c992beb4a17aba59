using System;
using System.Windows;
using EvidenceCenter.Launcher.Licensing;
using Stylet;

namespace EvidenceCenter.Launcher.FeaturesManager
{
    /// <summary>
    /// The launcher's shared state: the licence in use, its dongle information, the window manager
    /// and, when the wizard is opened from the main program, that program's message box.
    /// </summary>
    public static class ApplicationEnvironment
    {
        public static FeaturesManager FeaturesManager { get; set; }

        public static IInformation LicenseInformation { get; set; }

        public static IWindowManager WindowManager { get; set; }

        /// <summary>
        /// Set only when the main program hosts the wizard; null in the launcher itself.
        /// </summary>
        public static Action<string, string, MessageBoxImage> ShowMessageBox
        {
            get => HostMessageBox.Show;
            set => HostMessageBox.Show = value;
        }

        /// <summary>
        /// Counts the licence re-checks of the error pages; shared by all pages.
        /// </summary>
        public static int CurrentNumberOfActivationTries { get; set; }

        /// <summary>
        /// Holds the host's message box apart, so the licence state above can be used where the
        /// WPF framework assembly is not loaded.
        /// </summary>
        private static class HostMessageBox
        {
            public static Action<string, string, MessageBoxImage> Show;
        }
    }
}
