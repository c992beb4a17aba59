/*
 * Base for the license wizard pages. It owns the events the wizard host listens to, the shared
 * error and navigation properties, and the initial focus flag. Derived pages call
 * NextButtonStateChanged to toggle Next and CallNextPageNeeded to ask for navigation. All three
 * events are raised with a null sender, so handlers cannot identify the page from it.
 */
using System;

using EvidenceCenter.Launcher.Helpers;
using EvidenceCenter.Ui.WPF.Localization;

namespace EvidenceCenter.Launcher.ViewModel.LicenseWizard
{
    public abstract class LicenseWizardPage : SimpleViewModelBase
    {
        private bool _isInitialElementFocused;

        #region Interface implementation

        public virtual bool IsTroubleshootLinkVisible => false;

        public virtual string AdditionalInfo => string.Empty;

        public event EventHandler NextEnabled;
        public event EventHandler NextDisabled;
        public event EventHandler NextPageNeeded;

        public Error CurrentActivationError { get; set; }

        public virtual string LoadingTitle => Locale.PropertiesTerms.PleaseWait;

        public ILicenseWizardPage PreviousPage { get; set; }

        public ILicenseWizardPage NextPage { get; set; }

        #endregion

        /// <summary>
        /// True raises NextEnabled and false raises NextDisabled; nothing is raised when no handler
        /// is attached.
        /// </summary>
        protected void NextButtonStateChanged(bool isEnabled)
        {
            if (isEnabled)
            {
                NextEnabled?.Invoke(null, EventArgs.Empty);
                return;
            }

            NextDisabled?.Invoke(null, EventArgs.Empty);
        }

        protected void CallNextPageNeeded()
        {
            NextPageNeeded?.Invoke(null, EventArgs.Empty);
        }

        #region Non-public methods

        public void Focus()
        {
            IsInitialElementFocused = true;
        }

        public virtual bool IsInitialElementFocused
        {
            get { return _isInitialElementFocused; }
            set { SetAndNotify(ref _isInitialElementFocused, value); }
        }

        /// <summary>
        /// Every page focuses its initial element on first load; overriding pages call this base
        /// method first.
        /// </summary>
        protected override void OnFirstTimeViewLoaded()
        {
            base.OnFirstTimeViewLoaded();
            Focus();
        }

        /// <summary>
        /// Clearing the flag on deactivation lets the next Focus set it from false to true again.
        /// </summary>
        protected override void OnDeactivate()
        {
            IsInitialElementFocused = false;
            base.OnDeactivate();
        }

        #endregion
    }
}
