using System;
using System.Threading.Tasks;
using EvidenceCenter.ViewDataProvider.AddDataSourceWizard;
using EvidenceCenter.ViewDataProvider.Interfaces;

namespace EvidenceCenter.Ui.WPF.ViewModel
{
    /// <summary>
    /// A ViewModel which implements basic <see cref="INavigationMember"/> interface.
    /// </summary>
    /// <seealso cref="INavigationMember" />
    public abstract class NavigationMemberViewModelBase : UserControls.TitledViewModelBase, INavigationMember
    {
        #region Fields
        private Action forceNext;
        private Action forceBack;
        private bool _isFinishingPage;
        private string _customNextButtonCaption;
        private Func<Type, INavigationMember> prevPage;
        /// <summary>
        /// Never assigned, so it stays false unless a subclass overrides IsAcquireFinishingPage.
        /// </summary>
        private readonly bool _isAcquireFinishingPage;
        private bool _isPageWithoutNavigationButtons;
        private bool _preventBack;
        /// <summary>
        /// Never assigned beyond this initializer, so back navigation is allowed unless a subclass
        /// overrides CanGoBack.
        /// </summary>
        private readonly bool _canGoBack = true;
        #endregion //Fields

        #region Constructor 
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationMemberViewModelBase"/> class.
        /// </summary>
        /// <remarks>
        /// A settings must not be preserved on deactivate, because we don't want to preserve stuff like NotifyAndWaitGridViewModel filters, when user go and back between pages multiple times
        /// </remarks>
        protected NavigationMemberViewModelBase()
        {
            // Pages are not restored from saved settings on reactivation, so state such as grid
            // filters starts fresh each time the user moves back and forth.
            SaveVMPropertiesOnDeactivate = false;
            // Runs before derived constructors, so it reads the default InvalidateOnNavigate value
            // of true; a subclass cannot opt out of this first reset by setting the property in
            // its own constructor.
            Invalidate();
        }
        #endregion //Constructor

        #region Properties

        /// <summary>
        /// Gets a lazy version of the next page to be displayed in wizard.
        /// If next page should be null, you should return null.
        /// </summary>
        public virtual Lazy<INavigationMember> GetNextPage { get { return null; } }

        /// <summary>
        /// Gets or sets the action to invoke whenever force next should be called.
        /// </summary>
        public Action ForceNext
        {
            get => forceNext;
            set => forceNext = value;
        }

        /// <summary>
        /// Gets or sets the action to invoke whenever force back should be called.
        /// </summary>
        public Action ForceBack
        {
            get => forceBack;
            set => forceBack = value;
        }

        /// <inheritdoc />
        public virtual Task OnBeforeNext()
        {
            AppLogger.Get().Trace("{0} runs OnBeforeOnNext", DisplayName);
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public virtual void OnBeforeCancel()
        {
            AppLogger.Get().Trace("{0} runs OnBeforeCancel", DisplayName);
        }

        /// <inheritdoc />
        public virtual void OnAfterNext()
        {
            AppLogger.Get().Trace("{0} runs OnAfterNext", DisplayName);
        }

        /// <inheritdoc />
        public virtual bool IsNextFocused
        {
            get { return false; }
        }

        /// <inheritdoc />
        public virtual bool IsCancelVisible
        {
            get { return true; }
        }

        /// <inheritdoc />
        public virtual bool PreventCancel
        {
            get => preventCancel;
            set
            {
                preventCancel = value;
            }
        }

        private bool preventCancel;

        /// <inheritdoc />
        public bool SkipThisPageOnBack { get; protected set; }

        /// <inheritdoc />
        public bool IsFinishingPage
        {
            get
            {
                return _isFinishingPage;
            }

            // Raises a change notification so the Finish button binding updates, unlike
            // PreventBack and PreventCancel, which change silently.
            protected set { SetAndNotify(ref _isFinishingPage, value); }
        }

        /// <summary>
        /// Gets the function to get the previous page.
        /// </summary>
        public Func<Type, INavigationMember> GetPreviousPage
        {
            // Only derived pages may read the lookup, while the wizard host can assign it.
            protected get { return prevPage; }

            set { prevPage = value; }
        }

        /// <inheritdoc/>
        public bool IsNextWithCustomCaption { get { return !string.IsNullOrEmpty(CustomNextButtonCaption); } }

        /// <inheritdoc />
        public virtual bool IsAcquireFinishingPage { get { return _isAcquireFinishingPage; } }

        /// <inheritdoc />
        public virtual bool IsPageWithoutNavigationButtons
        {
            get { return _isPageWithoutNavigationButtons; }
            set { SetAndNotify(ref _isPageWithoutNavigationButtons, value); }
        }

        /// <inheritdoc />
        public string CustomNextButtonCaption
        {
            get { return _customNextButtonCaption; }
            set
            {
                SetAndNotify(ref _customNextButtonCaption, value);

                // IsNextWithCustomCaption is derived from this caption, so bindings to it only
                // refresh through this extra notification; null and empty both mean no custom
                // caption.
                OnPropertyChanged(nameof(IsNextWithCustomCaption));
            }
        }

        /// <inheritdoc />
        public bool PreventBack
        {
            get { return _preventBack; }
            // No notification is raised, so a binding will not see a change made after the page is
            // shown.
            set { _preventBack = value; }
        }

        /// <inheritdoc />
        public virtual void OnBack()
        {
            AppLogger.Get().Trace("Pressed back while on {0} page", DisplayName);
        }

        /// <inheritdoc />
        public virtual void OnNext()
        {
            AppLogger.Get().Trace("Pressed next while on {0} page", DisplayName);
            // Settings are saved when moving forward only; back, cancel and finish do not save
            // them.
            ForceSaveSettings();
            AppLogger.Get().Trace("Saved settings for {0} page", DisplayName);
        }

        /// <summary>
        /// Updates all the page options from the previous page
        /// </summary>
        /// <param name="previousPage">Previous page to update options from.</param>
        public virtual void UpdateOptionsFromPreviousPage(ViewDataProvider.Interfaces.IViewModelBase previousPage)
        {
        }

        /// <inheritdoc />
        public virtual bool CanGoBack { get { return _canGoBack; } }

        /// <inheritdoc />
        public virtual void OnCancel()
        {
            AppLogger.Get().Trace("Pressed cancel while on {0} page", DisplayName);
        }

        /// <inheritdoc />
        public virtual void OnFinish()
        {
            AppLogger.Get().Trace("Pressed finish while on {0} page", DisplayName);
        }

        /// <inheritdoc />
        public virtual void OnNavigatedBack()
        {
            AppLogger.Get().Trace("{0} runs OnNavigatedBack", DisplayName);
            // Returning to this page drops its validity, so the user must satisfy the page again
            // before Next is enabled.
            Invalidate();
        }

        /// <inheritdoc />
        public bool CanBeClosed { get; set; } = true;

        /// <inheritdoc />
        public virtual bool InvalidateOnNavigate
        {
            get
            {
                return _invalidateOnNavigate;
            }
            set
            {
                SetAndNotify(ref _invalidateOnNavigate, value);
            }
        }

        private bool _invalidateOnNavigate = true;

        /// <summary>
        /// Reset current page to default state, in what it was on startup, except custom forward and backwards events
        /// </summary>
        private void Invalidate()
        {
            // When false, IsValid keeps its current value both at construction and on back
            // navigation.
            if (InvalidateOnNavigate)
            {
                AppLogger.Get().Trace("IsValid reset to false");
                // The change is raised explicitly because IsValid is assigned directly rather than
                // through SetAndNotify.
                IsValid = false;
                NotifyOfPropertyChange(nameof(IsValid));
            }
        }
        #endregion //Properties
    }
}
