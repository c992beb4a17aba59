/*
 * Carries the wizard's final dialog result to event handlers; the value is fixed when the
 * arguments are constructed.
 */
using System;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public class LicenseWizardResultEventArgs : EventArgs
    {
        public LicenseWizardDialogResult LicenseWizardDialogResult { get; }

        public LicenseWizardResultEventArgs(LicenseWizardDialogResult licenseWizardDialogResult)
        {
            LicenseWizardDialogResult = licenseWizardDialogResult;
        }
    }
}
