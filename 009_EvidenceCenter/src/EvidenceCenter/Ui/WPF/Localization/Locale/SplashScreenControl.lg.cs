namespace EvidenceCenter.Ui.WPF.Localization.Locale
{
    /// <summary>
    /// SplashScreenControl.
    /// </summary>
    public static class SplashScreenControl
    {
        /// <summary>
        /// Splash Screen contains text about trial version {days}_trial_version.
        /// </summary>
        public static string SplashScreenTrialVersion
        {
            // The text is returned as stored, and no value is inserted into it here. Any
            // placeholder in the resource, such as the day count the summary mentions, has to be
            // filled in by the caller.
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("SplashScreen_TrialVersion");
            }
        }

        /// <summary>
        /// Splash Screen contains text about academic version {student_numbers}_number.
        /// </summary>
        public static string SplashScreenAcademicVersion
        {
            // As with the trial text, nothing is substituted here, so a number placeholder in the
            // resource is left for the caller to replace.
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("SplashScreen_AcademicVersion");
            }
        }

        /// <summary>
        /// Splash Screen contains text about none resale version.
        /// </summary>
        public static string SplashScreenNotForResaleVersion
        {
            // The key carries no "SplashScreen" class prefix beyond "SplashScreen_", which is
            // shared by all the edition notices in this class.
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("SplashScreen_NotForResaleVersion");
            }
        }

        /// <summary>
        /// Splash Screen contains text about demo version.
        /// </summary>
        public static string SplashScreenDemoVersion
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("SplashScreen_DemoVersion");
            }
        }

        /// <summary>
        /// Splash Screen contains text about beta version.
        /// </summary>
        public static string SplashScreenBetaVersion
        {
            get
            {
                return LocalizationHelper.GetLocalizedStringResource("SplashScreen_BetaVersion");
            }
        }
    }
}
