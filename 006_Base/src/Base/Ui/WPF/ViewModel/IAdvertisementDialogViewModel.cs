using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace Base.Ui.WPF.ViewModel
{
    /// <summary>
    /// Dialog that offers a link; SetParams must run before the dialog is shown.
    /// </summary>
    public interface IAdvertisementDialogViewModel : IDialogControllable
    {
        void SetParams(string title, string message, DialogWindowButtonsType type, string advertisementUrl);
    }
}
