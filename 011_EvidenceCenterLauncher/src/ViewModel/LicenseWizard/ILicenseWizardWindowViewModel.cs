/*
 * Window wrapper for the wizard. It has the same SetControl method and finish event, plus
 * read-only Top and Left for the window's position.
 */
using System;
using EvidenceCenter.Launcher.Protection;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public interface ILicenseWizardWindowViewModel : IViewModelBase
    {
        void SetControl(LicensingStatus status);
        event EventHandler<LicenseWizardResultEventArgs> LicenseWizardDialogFinished;
        double Top { get; }
        double Left { get; }
    }
}
