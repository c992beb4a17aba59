using System.Collections.Generic;
using System.Windows;
using Base.ViewDataProvider.Interfaces.AbstractInput;
using Stylet;

namespace EvidenceCenter.ViewDataProvider.Interfaces
{
    /// <summary>
    /// Message box with localized buttons and an optional text input; the owner window is given
    /// directly or through the view model that shows it.
    /// </summary>
    public interface ICustomMessageBoxViewModel : IMessageBoxViewModel
    {
        void SetUp(string messageBoxText, string caption = null, MessageBoxButton buttons = MessageBoxButton.OK,
            MessageBoxImage icon = MessageBoxImage.None, Window owner = null,
            MessageBoxResult defaultResult = MessageBoxResult.None, MessageBoxResult cancelResult = MessageBoxResult.None,
            MessageBoxInputType messageBoxInputType = MessageBoxInputType.None, bool useCloseButton = false,
            Dictionary<MessageBoxResult, string> buttonLabels = null);

        void SetUp(string messageBoxText, string caption = null, MessageBoxButton buttons = MessageBoxButton.OK,
            MessageBoxImage icon = MessageBoxImage.None, IViewModelBase owner = null,
            MessageBoxResult defaultResult = MessageBoxResult.None, MessageBoxResult cancelResult = MessageBoxResult.None,
            MessageBoxInputType messageBoxInputType = MessageBoxInputType.None, bool useCloseButton = false,
            Dictionary<MessageBoxResult, string> buttonLabels = null);

        string GetEditedText();
    }
}
