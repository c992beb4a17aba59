/*
 * Wizard host contract. SetControl starts from a LicensingStatus. SetControlByBec also takes a
 * window manager and a message box callback. LicenseWizardDialogFinished reports the result.
 */
using System;
using System.Windows;
using EvidenceCenter.Launcher.Protection;
using Stylet;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public interface ILicenseWizardViewModel : IViewModelBase
    {
        void SetControl(LicensingStatus status);
        void SetControlByBec(LicensingStatus licensingStatus, IWindowManager windowManager, Action<string, string, MessageBoxImage> showMessageBox);
        event EventHandler<LicenseWizardResultEventArgs> LicenseWizardDialogFinished;
    }
}
