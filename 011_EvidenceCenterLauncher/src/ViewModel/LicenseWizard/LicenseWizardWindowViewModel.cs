/*
 * Hosts the license wizard view model as the window's active item and keeps the window position in
 * bindable Top and Left. SetControl calls and LicenseWizardDialogFinished events pass straight
 * through, and forwarded events keep the inner sender, which is null, and the inner arguments.
 */
using System;
using EvidenceCenter.Launcher.Protection;
using Stylet;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    internal class LicenseWizardWindowViewModel : SimpleViewModelBase, ILicenseWizardWindowViewModel
    {
        public const double LicenseWizardHeight = 614;
        public const double LicenseWizardWidth = 788;
        private readonly ILicenseWizardViewModel _licenseWizardViewModel;
        private double _top;

        public LicenseWizardWindowViewModel(ILicenseWizardViewModel licenseWizardViewModel)
        {
            ActiveItem = licenseWizardViewModel;
            _licenseWizardViewModel = licenseWizardViewModel;
            // Subscribed once in the constructor; the wrapper's own event is raised for each inner
            // event, and nothing happens if no handler is attached.
            _licenseWizardViewModel.LicenseWizardDialogFinished += (sender, args) =>
            {
                LicenseWizardDialogFinished?.Invoke(sender, args);
            };
        }

        public double Top
        {
            get => _top;
            set => SetAndNotify(ref _top, value);
        }

        private double _left;

        public double Left
        {
            get => _left;
            set => SetAndNotify(ref _left, value);
        }

        public void SetControl(LicensingStatus status)
        {
            _licenseWizardViewModel.SetControl(status);
        }

        public event EventHandler<LicenseWizardResultEventArgs> LicenseWizardDialogFinished;
    }
}
