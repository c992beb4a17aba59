/*
 * Dialog view model that shows a title and message with a caller-chosen button layout; its first
 * button opens a stored address and closes the dialog.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using EvidenceCenter.Ui.WPF.ViewModel;
using EvidenceCenter.Ui.WPF.ViewModel.ReturnedResult;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;

namespace Base.Ui.WPF.ViewModel.MessageBox
{
    public class AdvertisementDialogViewModel : DialogControllableViewModelBase, IAdvertisementDialogViewModel
    {

        DialogWindowButtonsType _dialogWindowButtonsType;

        public override DialogWindowButtonsType DialogWindowButtonsType
        {
            get
            {
                return _dialogWindowButtonsType;
            }
        }

        string _advertisementUrl;

        /// <summary>
        /// Call this before showing the dialog: the title becomes DisplayName, and the button
        /// layout is read back through DialogWindowButtonsType.
        /// </summary>
        public void SetParams(
            string title,
            string message,
            DialogWindowButtonsType type,
            string advertisementUrl)
        {
            DisplayName = title;
            Message = message;
            _dialogWindowButtonsType = type;
            _advertisementUrl = advertisementUrl;

        }

        private string _message;

        public string Message
        {
            get => _message;
            set => this.SetAndNotify(ref _message, value);
        }

        public override void OnFirstButton()
        {
            // Process.Start runs on a pool thread, so the dialog closes without waiting for the
            // address to open.
            Task.Run(
                () =>
                {
                    System.Diagnostics.Process.Start(_advertisementUrl);
                });
          
            RequestClose(false);
        }
    }
}
