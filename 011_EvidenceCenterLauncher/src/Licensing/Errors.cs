/*
 * Maps GrdSpE activation error codes to localized message text for display when licence activation
 * fails. The codes come from SpLicenseActivator. Some are returned by the native activation
 * library, some are passed through from the server's errorCode, and the activator picks
 * InvalidArg, ActivationError and ActivationException itself. Lookup is plain dictionary access,
 * and there is no fallback text.
 */
using System.Collections.Generic;
using EvidenceCenter.LicenseActivator;
using EvidenceCenter.Ui.WPF.Localization.Locale;

namespace EvidenceCenter.Launcher.Licensing
{
    /// <summary>
    /// Static, so the table is built once, on first use of the class, and every caller shares it.
    /// </summary>
    internal static class Errors
    {
        /// <summary>
        /// GrdSpE.OK has no entry, and neither does any code not listed here. The indexer throws
        /// KeyNotFoundException for such codes, so a caller that may receive them needs TryGetValue
        /// or ContainsKey. Each message string is read from Terms once, when the table is built,
        /// and that same text is returned afterwards. The initializer calls Add for each pair, so a
        /// repeated key would throw during type initialization. readonly fixes only the field: the
        /// dictionary itself can still be changed by code that reaches it.
        /// </summary>
        public static readonly Dictionary<GrdSpE, string> Msgs = new Dictionary<GrdSpE, string>
        {
            { GrdSpE.InvalidSerialNumber, Terms.LicenseActivationWizardErrorMessageInvalidSerialNumber },
            { GrdSpE.KeyResourceExhaust, Terms.LicenseActivationWizardErrorMessagesKeyResourceExhaust },
            { GrdSpE.SerialNumberBlocked, Terms.LicenseActivationWizardErrorMessagesSerialNumberBlocked },
            { GrdSpE.AlreadyActivated, Terms.LicenseActivationWizardErrorMessagesAlreadyActivated },
            { GrdSpE.InvalidVendor, Terms.LicenseActivationWizardErrorMessagesInvalidVendor },
            { GrdSpE.InvalidProgramNumber, Terms.LicenseActivationWizardErrorMessagesInvalidProgramNumber },
            { GrdSpE.SerialNumberLenWrong, Terms.LicenseActivationWizardErrorMessagesSerialNumberLenWrong },
            { GrdSpE.InvalidArg, Terms.LicenseActivationWizardErrorMessagesInvalidArg },
            { GrdSpE.InvalidFileFormat, Terms.LicenseActivationWizardErrorMessagesInvalidFileFormat },
            { GrdSpE.InvalidSerialNumberStatus, Terms.LicenseActivationWizardErrorMessagesInvalidSerialNumberStatus },
            { GrdSpE.SystemError, Terms.LicenseActivationWizardErrorMessagesSystemError },
            { GrdSpE.GetPCNError, Terms.LicenseActivationWizardErrorMessagesGetPCNError },
            { GrdSpE.InvalidBufferSize, Terms.LicenseActivationWizardErrorMessagesInvalidBufferSize },
            { GrdSpE.ActivationError, Terms.LicenseActivationWizardErrorMessagesActivationError },
            { GrdSpE.InvalidVendorPassword, Terms.LicenseActivationWizardErrorMessagesInvalidVendorPassword },
            { GrdSpE.GuardantDongleError, Terms.LicenseActivationWizardErrorMessagesGuardantDongleError },
            { GrdSpE.TrialReactivationExpired, Terms.LicenseActivationWizardErrorMessagesTrialReactivationExpired },
            { GrdSpE.CantOpenFile, Terms.LicenseActivationWizardErrorMessagesCantOpenFile },
            { GrdSpE.NotEnoughtHardwareToBind, Terms.LicenseActivationWizardErrorMessagesNotEnoughtHardwareToBind },
            { GrdSpE.WorkOnVMNotAllowed, Terms.LicenseActivationWizardErrorMessagesWorkOnVMNotAllowed },
            { GrdSpE.DriverVersionTooLow, Terms.LicenseActivationWizardErrorMessagesDriverVersionTooLow },
            { GrdSpE.ActivationRequestFailed, Terms.LicenseActivationWizardErrorMessagesActivationRequestFailed },
            { GrdSpE.ActivationResponseFailed, Terms.LicenseActivationWizardErrorMessagesActivationResponseFailed },
            { GrdSpE.ActivationStatusNotFound, Terms.LicenseActivationWizardErrorMessagesActivationStatusNotFound },
            { GrdSpE.ActivationException, Terms.LicenseActivationWizardErrorMessagesActivationException },
            { GrdSpE.InvalidCmdLineParameter, Terms.LicenseActivationWizardErrorMessagesInvalidCmdLineParameter },
            { GrdSpE.ErrorLoadLicenseIntermediateFile, Terms.LicenseActivationWizardErrorMessagesErrorLoadLicenseIntermediateFile },
            { GrdSpE.SerialNumberIsNotSpecified, Terms.LicenseActivationWizardErrorMessagesSerialNumberIsNotSpecified },
            { GrdSpE.ErrorIniCurlLibrary, Terms.LicenseActivationWizardErrorMessagesErrorIniCurlLibrary },
            { GrdSpE.ErrorFileOperation, Terms.LicenseActivationWizardErrorMessagesErrorFileOperation },
            { GrdSpE.LicenseFileNotFound, Terms.LicenseActivationWizardErrorMessagesLicenseFileNotFound },
            { GrdSpE.ExtractLicenseInfo, Terms.LicenseActivationWizardErrorMessagesExtractLicenseInfo },
            { GrdSpE.InvalidLicenseFile, Terms.LicenseActivationWizardErrorMessagesInvalidLicenseFile },
            { GrdSpE.InvalidLicenseDataFromResponse, Terms.LicenseActivationWizardErrorMessagesInvalidLicenseDataFromResponse },
            { GrdSpE.DongleDoesNotExist, Terms.LicenseActivationWizardErrorMessagesDongleDoesNotExist }
        };
    }
}
