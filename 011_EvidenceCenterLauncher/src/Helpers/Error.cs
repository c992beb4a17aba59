using EvidenceCenter.Ui.WPF.Localization.Locale;

namespace EvidenceCenter.Launcher.Helpers
{
    /// <summary>
    /// An activation error for the wizard to show: its type and the text for the user. Without a
    /// text of its own, the type's standard message is used.
    /// </summary>
    public class Error
    {
        public Error(ActivationErrorType errorType, string description = null)
        {
            ErrorType = errorType;
            Description = string.IsNullOrEmpty(description) ? GetMessage(errorType) : description;
        }

        public ActivationErrorType ErrorType { get; }

        public string Description { get; }

        private static string GetMessage(ActivationErrorType errorType)
        {
            switch (errorType)
            {
                case ActivationErrorType.NoError:
                    return string.Empty;
                case ActivationErrorType.CannotConnectToNetworkDongle:
                    return Locale.LicenseWizard.CannotConnectToNetworkDongle;
                case ActivationErrorType.LicenseServerIsNotReachable:
                case ActivationErrorType.ActivationServerIsNotReachable:
                    return Locale.PropertiesTerms.LicenseServerIsNotReachable;
                case ActivationErrorType.ServerResponseIsIncorrect:
                    return Locale.LicenseWizard.ServerResponseIsIncorrect;
                case ActivationErrorType.ConfigurationCannotBeUpdated:
                    return Locale.LicenseWizard.ConfigurationCannotBeUpdated;
                case ActivationErrorType.PleaseDownloadNewLicenseFromPersonalCabinet:
                    return Locale.PropertiesTerms.PleaseDownloadNewLicenseFromPersonalCabinet;
                case ActivationErrorType.SelectFromServerFile:
                    return Locale.LicenseWizard.SelectFromServerFile;
                case ActivationErrorType.IncorrectServerUrl:
                    return Locale.LicenseWizard.IncorrectServerUrl;
                case ActivationErrorType.IncorrectLicenseTypeForFixedBuild:
                    return Locale.LicenseWizard.IncorrectLicenseTypeForFixedBuild;
                case ActivationErrorType.IncorrectLicenseTypeForFloatingBuild:
                    return Locale.LicenseWizard.IncorrectLicenseTypeForFloatingBuild;
                case ActivationErrorType.IncorrectLicenseTypeForAcademicBuild:
                    return Locale.LicenseWizard.IncorrectLicenseTypeForAcademicBuild;
                case ActivationErrorType.IncorrectBuildTypeForAcademicLicense:
                    return Locale.LicenseWizard.IncorrectBuildForAcademicLicense;
                case ActivationErrorType.OldTypeOfLicense:
                    return Locale.LicenseWizard.UpdateLicenseMsg;
                case ActivationErrorType.ActivationQueryFailure:
                    return Terms.LicenseActivationWizardErrorMessagesActivationRequestFailed;
                default:
                    return Locale.PropertiesTerms.ErrorOccurred;
            }
        }
    }
}
