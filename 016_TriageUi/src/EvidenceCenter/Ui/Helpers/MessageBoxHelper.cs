using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Base.Ui.WPF;
using EvidenceCenter.ViewDataProvider.Interfaces;
using Stylet;
using DialogResult = EvidenceCenter.ViewDataProvider.Interfaces.AbstractInput.DialogResult;
using IWindowManager = EvidenceCenter.ViewDataProvider.Interfaces.IWindowManager;
using MessageBoxInputType = Base.ViewDataProvider.Interfaces.AbstractInput.MessageBoxInputType;

namespace EvidenceCenter.Ui.Helpers
{
    /// <summary>
    /// The application's message boxes: the custom message box of the container, shown modally on
    /// the UI thread over the owner's window (or the active one).
    /// </summary>
    public static class MessageBoxHelper
    {
        /// <summary>
        /// The task ends with the button the user pressed.
        /// </summary>
        public static Task<DialogResult> ShowMessageBox(string message, string caption, MessageBoxButton buttons,
            MessageBoxImage icon, IViewModelBase owner = null, bool useCloseButton = false,
            Dictionary<MessageBoxResult, string> buttonLabels = null)
        {
            return Show(owner, message, caption, buttons, icon, MessageBoxInputType.None, useCloseButton, buttonLabels, false)
                .ContinueWith(shown => shown.Result.Item1, TaskContinuationOptions.ExecuteSynchronously);
        }

        /// <summary>
        /// The task ends with the button the user pressed (its WPF result has the same number as
        /// the dialog result) and the text typed in. With doForceWait the calling thread waits for
        /// the box to close.
        /// </summary>
        internal static Task<Tuple<DialogResult, string>> Show(IViewModelBase owner, string message, string caption,
            MessageBoxButton buttons, MessageBoxImage icon, MessageBoxInputType inputType, bool useCloseButton,
            Dictionary<MessageBoxResult, string> buttonLabels, bool doForceWait)
        {
            var completion = new TaskCompletionSource<Tuple<DialogResult, string>>();
            void ShowBox()
            {
                try
                {
                    ICustomMessageBoxViewModel messageBox = DependencyInjectionHelper.GetTypeInstance<ICustomMessageBoxViewModelFactory>().CreateViewModel();
                    messageBox.SetUp(message, caption, buttons, icon, owner,
                        messageBoxInputType: inputType, useCloseButton: useCloseButton, buttonLabels: buttonLabels);
                    DependencyInjectionHelper.GetTypeInstance<IWindowManager>().ShowDialog(messageBox, owner);
                    completion.SetResult(Tuple.Create((DialogResult)(int)messageBox.ClickedButton, messageBox.GetEditedText()));
                }
                catch (Exception ex)
                {
                    completion.SetException(ex);
                }
            }

            if (doForceWait)
            {
                Execute.OnUIThreadSync(ShowBox);
            }
            else
            {
                Execute.OnUIThread(ShowBox);
            }

            return completion.Task;
        }
    }
}
