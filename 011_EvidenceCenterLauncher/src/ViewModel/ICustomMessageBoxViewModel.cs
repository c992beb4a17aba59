/*
 * Extends Stylet's message box view model with an optional link, Url, which both setup methods
 * default to an empty string. The one-button variant takes no button set, only an extra showOnTray
 * flag.
 */
using System.Windows;
using Stylet;

namespace EvidenceCenter.Launcher.ViewModel
{
    public interface ICustomMessageBoxViewModel : IMessageBoxViewModel
    {
        void Setup(string messageBoxText, string caption, MessageBoxButton buttons, MessageBoxImage icon, string url = "");
        void SetupOneCloseButton(string messageBoxText, string caption, MessageBoxImage icon, string url = "", bool showOnTray = false);
        string Url { get; set; }
    }
}
