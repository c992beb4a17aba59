/*
 * Defines the license wizard's page contract. Pages are linked through PreviousPage and NextPage.
 * They use events to report when Next should be enabled or disabled, and when they want to move
 * on. GetNextPageType names the page to show next. LicensePageType lists every page plus two exit
 * codes. LicenseWizardDialogResult is the final outcome.
 */
using System;
using EvidenceCenter.Launcher.Helpers;
using Stylet;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    /// <summary>
    /// None is 0 and the other members count upward in declaration order, so inserting a member
    /// shifts every later value.
    /// </summary>
    public enum LicensePageType
    {
        None = 0,
        BrowseLicensePage,
        SelectElectronicActivationTypePage,
        SuccessfullyActivatedLicensePage,
        NetworkDongleConfigurationPage,
        OfflineActivationPage,
        OfflineActivationWithUsbPage,
        WaitForDiskWithFromServerFilePage,
        OfflineActivationWithReadyUsbPage,
        OfflineActivationWithoutUsbSelectFolderPage,
        OfflineActivationWithoutUsbSendGeneratedFilesPage,
        OfflineActivationWithoutUsbBrowseFileWithCodePage,
        LicenseIsExpiredPage,
        DongleIsNotInsertedPage,
        WrongDongleIsInsertedPage,
        NoNetworkDongleOrNoServerConnectionPage,
        NoMoreLicensesAvailablePage,
        TuneServerAddressPage,
        TrialIsExpiredPage,

        // код не уходит дальше вглубь визарда, он выходит наверх
        ExitLicenseWizard,

        // код не уходит дальше вглубь визарда, он выходит наверх
        RunApplicationAndExitLicenseWizard
    }

    /// <summary>
    /// Exit is 0, so a default result means the wizard ended without success.
    /// </summary>
    public enum LicenseWizardDialogResult
    {
        Exit = 0,
        Success = 1
    }

    public interface ILicenseWizardPage : IViewModelBase
    {
        /// <summary>
        /// Both links are settable, so the chain of pages is wired from outside the page.
        /// </summary>
        ILicenseWizardPage PreviousPage { get; set; }
        ILicenseWizardPage NextPage { get; set; }
        event EventHandler NextEnabled;
        event EventHandler NextDisabled;
        event EventHandler NextPageNeeded;

        bool IsNextEnabled { get; }

        bool IsTroubleshootLinkVisible { get; }

        string AdditionalInfo { get; }

        string LoadingTitle { get; }

        LicensePageType PageType { get; }

        /// <summary>
        /// The result can be ExitLicenseWizard or RunApplicationAndExitLicenseWizard instead of a
        /// real page, and those two leave the wizard rather than going deeper.
        /// </summary>
        LicensePageType GetNextPageType();

        void Focus();

        Error CurrentActivationError { get; set; }
    }
}
