/*
 * Extends a message box view model with localized button labels, optional text or password input,
 * and window ownership. Both SetUp overloads run the same order: SetUpButtons adjusts the button
 * set and writes overrides into the per-instance label dictionary, the base Setup receives that
 * dictionary, SetUpWindow assigns an owner window, and SetUpInputValues sets the input flags. The
 * label dictionary lives as long as the instance, so overrides from an earlier SetUp call remain
 * for later ones. GetEditedText returns the current EditText.
 */
using System.Collections.Generic;
using System.Windows;
using EvidenceCenter.Ui.WPF.Localization;
using Base.ViewDataProvider.Interfaces;
using EvidenceCenter.ViewDataProvider;
using EvidenceCenter.ViewDataProvider.Interfaces;
using Stylet;
using Base.Ui.WPF;
using AbstractInput = Base.ViewDataProvider.Interfaces.AbstractInput;

namespace EvidenceCenter.Ui.WPF.ViewModel.UserControls.QuestionForm
{
    public class CustomMessageBoxViewModel : MessageBoxViewModel, ICustomMessageBoxViewModel
    {
        /// <summary>
        /// Labels keyed by result, seeded with localized defaults; SetUpButtons overwrites entries
        /// in place, and this same dictionary is what the base Setup receives.
        /// </summary>
        private readonly Dictionary<MessageBoxResult, string> _buttonLabels;

        private bool _isPasswordBox;
        private bool _isEyeVisible;
        private bool _isTextInput;
        private string _editText;
        private bool _isTextInputFocused;

        public CustomMessageBoxViewModel()
        {
            // Only these four results have labels by default; any other key appears only when a
            // caller's buttonLabels adds it.
            _buttonLabels = new Dictionary<MessageBoxResult, string>
                            {
                                { MessageBoxResult.OK, Locale.PropertiesTerms.Ok },
                                { MessageBoxResult.Cancel, Locale.PropertiesTerms.Cancel },
                                { MessageBoxResult.Yes, Locale.QuestionForm.YesText },
                                { MessageBoxResult.No, Locale.QuestionForm.NoText }
                            };
        }


        /// <summary>
        /// Any input type other than None turns on text input; Password also sets the password and
        /// eye flags, which are only ever set to true in this class.
        /// </summary>
        private void SetUpInputValues(AbstractInput.MessageBoxInputType messageBoxInputType)
        {
            IsTextInput = messageBoxInputType != AbstractInput.MessageBoxInputType.None;

            if (messageBoxInputType == AbstractInput.MessageBoxInputType.Password)
            {
                IsPasswordBox = true;
                IsEyeVisible = true;
            }
        }


        public void SetUp(string messageBoxText, string caption = null, MessageBoxButton buttons = MessageBoxButton.OK,
            MessageBoxImage icon = MessageBoxImage.None, Window owner = null,
            MessageBoxResult defaultResult = MessageBoxResult.None, MessageBoxResult cancelResult = MessageBoxResult.None,
            AbstractInput.MessageBoxInputType messageBoxInputType = AbstractInput.MessageBoxInputType.None, bool useCloseButton = false, Dictionary <MessageBoxResult, string> buttonLabels = null)
        {
            // The button set may be replaced, since close-button mode forces OK, so the returned
            // value is the one passed to Setup.
            buttons = SetUpButtons(useCloseButton, buttons, buttonLabels);

            // Passes the instance dictionary rather than the caller's buttonLabels, so the
            // overrides merged by SetUpButtons take effect.
            Setup(messageBoxText, caption, buttons, icon, defaultResult, cancelResult, _buttonLabels);
            // SetUpWindow changes nothing unless View is a Window.
            SetUpWindow(owner);
            SetUpInputValues(messageBoxInputType);
        }


        public string GetEditedText()
        {
            return EditText;
        }

        public bool IsPasswordBox { get => _isPasswordBox; private set => SetAndNotify(ref _isPasswordBox, value); }

        /// <summary>
        /// Same sequence as the Window overload, but the owner is resolved from a view model
        /// instead of a window.
        /// </summary>
        public void SetUp(string messageBoxText, string caption = null, MessageBoxButton buttons = MessageBoxButton.OK, MessageBoxImage icon = MessageBoxImage.None, EvidenceCenter.ViewDataProvider.Interfaces.IViewModelBase owner = null, MessageBoxResult defaultResult = MessageBoxResult.None, MessageBoxResult cancelResult = MessageBoxResult.None, AbstractInput.MessageBoxInputType messageBoxInputType = AbstractInput.MessageBoxInputType.None, bool useCloseButton = false, Dictionary<MessageBoxResult, string> buttonLabels = null)
        {
            buttons = SetUpButtons(useCloseButton, buttons, buttonLabels);

            Setup(messageBoxText, caption, buttons, icon, defaultResult, cancelResult, _buttonLabels);
            SetUpWindow(owner);
            SetUpInputValues(messageBoxInputType);
        }

        public bool IsEyeVisible { get => _isEyeVisible; private set => SetAndNotify(ref _isEyeVisible, value); }
        public bool IsTextInput
        {
            get => _isTextInput;
            private set
            {
                SetAndNotify(ref _isTextInput, value);
                // Keeps the focus flag equal to the input flag, so enabling input also sets
                // IsTextInputFocused to true and disabling it sets it to false.
                IsTextInputFocused = _isTextInput;
            }
        }

        public string EditText { get => _editText; set => SetAndNotify(ref _editText, value); }

        public bool IsTextInputFocused { get => _isTextInputFocused; set => SetAndNotify(ref _isTextInputFocused, value); }

        private MessageBoxButton SetUpButtons(bool useCloseButton, MessageBoxButton buttons, Dictionary<MessageBoxResult, string> buttonLabels)
        {
            // Close mode ignores both the requested buttons and buttonLabels: for example, YesNo
            // with useCloseButton true yields a single OK button labeled with the localized Close
            // term.
            if (useCloseButton)
            {
                buttons = MessageBoxButton.OK;
                // This entry remains in the dictionary for later SetUp calls on the same instance
                // unless a caller's buttonLabels replaces it.
                _buttonLabels[MessageBoxResult.OK] = Locale.PropertiesTerms.Close;
                return buttons;
            }

            SetUpButtonLabels(buttonLabels);
            return buttons;
        }

        private void SetUpButtonLabels(Dictionary<MessageBoxResult, string> buttonLabels)
        {
            if (buttonLabels == null)
            {
                return;
            }

            // Caller entries overwrite or add keys; keys the caller omits keep their current
            // label.
            foreach (var pair in buttonLabels)
            {
                _buttonLabels[pair.Key] = pair.Value;
            }
        }

        private void SetUpWindow(Window owner)
        {
            if (View is Window currentWindow)
            {
                // A null owner falls back to the active window that BaseBootstrapper.Instance
                // reports.
                currentWindow.Owner = owner ?? BaseBootstrapper.Instance.GetActiveWindow();
            }
        }

        private void SetUpWindow(EvidenceCenter.ViewDataProvider.Interfaces.IViewModelBase owner)
        {
            if (View is not Window currentWindow)
            {
                return;
            }

            // Casts to the IViewModelBase type in scope here, which exposes View; an owner that is
            // null or not of that type falls back to the active window.
            var ownerViewModel = owner as IViewModelBase;

            // Window.GetWindow returns the window that contains the owner's view.
            currentWindow.Owner = ownerViewModel == null
                                      ? BaseBootstrapper.Instance.GetActiveWindow()
                                      : Window.GetWindow(ownerViewModel.View);
        }
    }
}
