/*
 * Page shown after the request file is written to the disk. Next is always enabled and leads to
 * the ready-disk variant of the USB page, where the response file is read.
 */
namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal class WaitForDiskWithFromServerFilePageViewModel : LicenseWizardPage, IWaitForDiskWithFromServerFilePageViewModel
    {
        /// <inheritdoc />
        public bool IsNextEnabled => true;

        /// <inheritdoc />
        public LicensePageType PageType => LicensePageType.WaitForDiskWithFromServerFilePage;

        /// <inheritdoc />
        public LicensePageType GetNextPageType()
        {
            return LicensePageType.OfflineActivationWithReadyUsbPage;
        }
    }
}
