/*
 * Outcomes of the license check, with values 0 to 17. Only NoError is 0; LicenseWillExpireSoon,
 * for example, is still nonzero. The aliases at the end add no new values: Valid equals NoError
 * (0), and the other two equal 5 and 6.
 */
namespace EvidenceCenter.Launcher.Protection
{
    public enum LicensingStatus
    {
        NoError = 0,
        InvalidDongle = 1,
        DongleIsNotInserted = 2,
        InvalidPortableKey = 3,
        NoFeaturesFile = 4,
        NoServerConfigFile = 5,
        LicenseServerIsNotAccessibleOrDongleIsNotInserted = 6,
        NoMoreLicensesAreAvailableOnTheServer = 7,
        SpLicenseIsNotActivated = 8,
        AlgorithmExpired = 9,
        StrictLicenseExpired = 10,
        LicenseExpired = 11,
        LicenseWillExpireSoon = 12,
        NewVersionAfterSupportExpired = 13,
        LicenseFileIsMissing = 14,
        CannotListAttachedLicenses = 15,
        BrowseAnotherLicense = 16,
        LicenseTypeIsIncorrect = 17,

        // Names the dongle check and the wizard use for the statuses above.
        Valid = NoError,
        /// <summary>
        /// Same constant as NoServerConfigFile (5). A switch cannot use both names as case labels,
        /// because they are one value.
        /// </summary>
        ServerFileNotFound = NoServerConfigFile,
        /// <summary>
        /// Same constant as LicenseServerIsNotAccessibleOrDongleIsNotInserted (6), so checks
        /// against either name match the same status.
        /// </summary>
        ServerNotExecuted = LicenseServerIsNotAccessibleOrDongleIsNotInserted
    }
}
