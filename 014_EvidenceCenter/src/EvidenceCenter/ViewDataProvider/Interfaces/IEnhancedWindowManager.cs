/*
 * Window manager contract: it shows view models as windows or dialogs, and also question forms,
 * the add data source dialog, loading, splash, error and advertisement dialogs. The dialog methods
 * return Tasks to await.
 */
using System.Threading.Tasks;
using EvidenceCenter.PersistentOptions;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewManagement;
using EvidenceCenter.ViewDataProvider.Results;
using EvidenceCenter.ViewDataProvider.Tasks.ViewModels;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    public interface IEnhancedWindowManager
    {
        void ShowControlAsWindow(
            IDialogControllable viewModel,
            DialogSizesPack size = DialogSizesPack.MainWindow);

        /// <summary>
        /// Yields a tuple of the nullable bool outcome and an IReturnedResult; the size defaults to
        /// MainWindow.
        /// </summary>
        Task<System.Tuple<bool?, IReturnedResult>> ShowControlAsDialog(
            IDialogControllable viewModel,
            DialogSizesPack size = DialogSizesPack.MainWindow,
            System.Action<IReturnedResult> callbackAction = null,
            System.Action onAboutClick = null,
            IViewModelBase owner = null);

        /// <summary>
        /// Yields a nullable bool; isHtml marks the message as HTML.
        /// </summary>
        Task<bool?> ShowQuestionForm(
            string message,
            string caption,
            bool doNotShowOptionVisible,
            bool isHtml);

        Task ShowAddDataSourceDialog(SearchHistoriesOptions options, System.Action<IReturnedResult> callbackAction = null);

        Task ShowLoadingWindowDialog(params IOperationNotifier[] operations);

        void ShowSplashScreen();

        Task ShowDetailedErrorDialog(IDetailedErrorViewModel viewModel, bool shouldWait);

        Task ShowAdvertisementDialog(string title, string message, DialogWindowButtonsType type, string advertisementUrl);
    }
}
