using System.Windows;
using EvidenceCenter.Launcher.FeaturesManager;
using EvidenceCenter.Launcher.ViewModel;
using EvidenceCenter.Launcher.ViewModel.Factories;
using Fennetor.Core.License;
using Stylet;

namespace EvidenceCenter.Launcher.Helpers
{
    /// <summary>
    /// The launcher's message boxes. When the main program hosts the wizard its own message box is
    /// used; otherwise the launcher's box is shown through the window manager on the UI thread.
    /// </summary>
    internal static class MessageBoxHelper
    {
        public static void ShowErrorMessageBox(Error error)
        {
            ShowErrorMessageBox(error.Description, Locale.PropertiesTerms.LicenseActivation);
        }

        /// <summary>
        /// The licence troubleshooting link is offered unless withTroubleshootLink is false.
        /// </summary>
        public static void ShowErrorMessageBox(string message, string title, bool withTroubleshootLink = true)
        {
            var showMessageBox = ApplicationEnvironment.ShowMessageBox;
            if (showMessageBox != null)
            {
                showMessageBox(message, title, MessageBoxImage.Error);
                return;
            }

            Execute.OnUIThreadSync(() =>
            {
                var messageBox = CreateMessageBox();
                messageBox.SetupOneCloseButton(message, title, MessageBoxImage.Error,
                    withTroubleshootLink ? Constants.LicenseTroubleshootUrl : string.Empty);
                ApplicationEnvironment.WindowManager.ShowDialog(messageBox);
            });
        }

        /// <summary>
        /// Asks whether the main program may start with administrator rights; true only for Yes.
        /// </summary>
        public static bool AskForElevatedPrivileges()
        {
            var result = MessageBoxResult.None;
            Execute.OnUIThreadSync(() =>
            {
                var messageBox = CreateMessageBox();
                messageBox.Setup(Locale.LicenseWizard.TriageElevatedPrivilegesExplanation,
                    Locale.LicenseWizard.TryToElevatePrivileges, MessageBoxButton.YesNo, MessageBoxImage.Question);
                ApplicationEnvironment.WindowManager.ShowDialog(messageBox);
                result = messageBox.ClickedButton;
            });

            return result == MessageBoxResult.Yes;
        }

        private static ICustomMessageBoxViewModel CreateMessageBox()
        {
            return Bootstrapper.Instance.GetContainer.Get<ICustomMessageBoxViewModelFactory>().CreateViewModel();
        }
    }
}
