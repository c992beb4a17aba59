namespace EvidenceCenter.Launcher.Helpers
{
    public enum DeviceKind
    {
        Logical = 0,
        Physical = 1
    }

    /// <summary>
    /// Fixed is 0, so an unset DeviceType defaults to Fixed.
    /// </summary>
    public enum DeviceType
    {
        Fixed = 0, //HDD
        Removable = 1 //USB
    }

    /// <summary>
    /// NoError is 0, so a default ActivationErrorType means no error. Every other member, apart
    /// from NoError's other names Success and NoErrors, marks a distinct failure.
    /// </summary>
    public enum ActivationErrorType
    {
        NoError = 0,
        ErrorOccurred = 1,
        CannotConnectToNetworkDongle = 2,
        LicenseServerIsNotReachable = 3,
        ServerResponseIsIncorrect = 4,
        ConfigurationCannotBeUpdated = 5,
        PleaseDownloadNewLicenseFromPersonalCabinet = 6,
        SelectFromServerFile = 7,
        IncorrectServerUrl = 8,
        IncorrectLicenseTypeForFixedBuild = 9,
        IncorrectLicenseTypeForFloatingBuild = 10,
        IncorrectLicenseTypeForAcademicBuild = 11,
        IncorrectBuildTypeForAcademicLicense = 12,
        OldTypeOfLicense = 13,
        ActivationServerIsNotReachable = 14,
        ActivationQueryFailure = 15,

        // Names the wizard pages use for NoError.
        Success = NoError,
        NoErrors = NoError,
    }
}
