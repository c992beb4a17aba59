/*
 * One tab of a settings dialog: filled, activated, checked for warnings and applied, with settings
 * updated before saving.
 */
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface ISettingsTab : IDialogControllable
    {
        string Header { get; }

        void FillTab();

        void OnTabBecomeActive();

        void UpdateSettingsBeforeSaving();

        void ShowWarningMessageIfNeeded();

        void OnApplyClicked();
    }
}
