// Stand-in for the Stylet package (not served here): the screen life cycle. A Screen starts
// deactivated; Activate runs OnInitialActivate once and OnActivate each time, Deactivate runs
// OnDeactivate, Close deactivates first and runs OnClose. AttachView keeps the view and runs
// OnViewLoaded when it loads; RequestClose asks the parent (a conductor or a window) to close it.
using System;
using System.Threading.Tasks;
using System.Windows;

namespace Stylet
{
    public enum ScreenState
    {
        Active,
        Deactivated,
        Closed,
    }

    public class ScreenStateChangedEventArgs : EventArgs
    {
        public ScreenStateChangedEventArgs(ScreenState previousState, ScreenState newState)
        {
            PreviousState = previousState;
            NewState = newState;
        }

        public ScreenState PreviousState { get; }
        public ScreenState NewState { get; }
    }

    public class ActivationEventArgs : EventArgs
    {
        public ActivationEventArgs(ScreenState previousState, bool isInitialActivate)
        {
            PreviousState = previousState;
            IsInitialActivate = isInitialActivate;
        }

        public ScreenState PreviousState { get; }
        public bool IsInitialActivate { get; }
    }

    public class DeactivationEventArgs : EventArgs
    {
        public DeactivationEventArgs(ScreenState previousState)
        {
            PreviousState = previousState;
        }

        public ScreenState PreviousState { get; }
    }

    public class CloseEventArgs : EventArgs
    {
        public CloseEventArgs(ScreenState previousState)
        {
            PreviousState = previousState;
        }

        public ScreenState PreviousState { get; }
    }

    public interface IScreenState
    {
        ScreenState ScreenState { get; }
        bool IsActive { get; }
        event EventHandler<ScreenStateChangedEventArgs> StateChanged;
        event EventHandler<ActivationEventArgs> Activated;
        event EventHandler<DeactivationEventArgs> Deactivated;
        event EventHandler<CloseEventArgs> Closed;
        void Activate();
        void Deactivate();
        void Close();
    }

    public interface IHaveDisplayName
    {
        string DisplayName { get; set; }
    }

    public interface IViewAware
    {
        UIElement View { get; }
        void AttachView(UIElement view);
    }

    /// <summary>Something with a parent that it can ask to close it.</summary>
    public interface IChild
    {
        object Parent { get; set; }
    }

    /// <summary>A parent that closes its children when they ask (conductors, window owners).</summary>
    public interface IChildDelegate
    {
        void CloseItem(object item, bool? dialogResult = null);
    }

    public interface IGuardClose
    {
        Task<bool> CanCloseAsync();
    }

    public interface IRequestClose
    {
        void RequestClose(bool? dialogResult = null);
    }

    public interface IScreen : IViewAware, IHaveDisplayName, IScreenState, IChild, IGuardClose, IRequestClose
    {
    }

    public class Screen : PropertyChangedBase, IScreen
    {
        private string _displayName;
        private ScreenState _screenState = ScreenState.Deactivated;
        private bool _haveActivated;
        private object _parent;

        public Screen()
        {
            _displayName = GetType().FullName;
        }

        public string DisplayName
        {
            get => _displayName;
            set => SetAndNotify(ref _displayName, value);
        }

        public object Parent
        {
            get => _parent;
            set => SetAndNotify(ref _parent, value);
        }

        // Life cycle

        public event EventHandler<ScreenStateChangedEventArgs> StateChanged;
        public event EventHandler<ActivationEventArgs> Activated;
        public event EventHandler<DeactivationEventArgs> Deactivated;
        public event EventHandler<CloseEventArgs> Closed;

        public virtual ScreenState ScreenState
        {
            get => _screenState;
            protected set
            {
                if (SetAndNotify(ref _screenState, value))
                    NotifyOfPropertyChange(nameof(IsActive));
            }
        }

        public bool IsActive => ScreenState == ScreenState.Active;

        protected virtual void OnInitialActivate()
        {
        }

        protected virtual void OnActivate()
        {
        }

        protected virtual void OnDeactivate()
        {
        }

        protected virtual void OnClose()
        {
        }

        protected virtual void OnStateChanged(ScreenState previousState, ScreenState newState)
        {
        }

        private void SetState(ScreenState newState, Action<ScreenState> changedHandler)
        {
            if (ScreenState == newState)
                return;
            ScreenState previous = ScreenState;
            ScreenState = newState;
            OnStateChanged(previous, newState);
            changedHandler(previous);
            StateChanged?.Invoke(this, new ScreenStateChangedEventArgs(previous, newState));
        }

        void IScreenState.Activate()
        {
            SetState(ScreenState.Active, previous =>
            {
                bool isInitial = !_haveActivated;
                if (isInitial)
                {
                    _haveActivated = true;
                    OnInitialActivate();
                }
                OnActivate();
                Activated?.Invoke(this, new ActivationEventArgs(previous, isInitial));
            });
        }

        void IScreenState.Deactivate()
        {
            SetState(ScreenState.Deactivated, previous =>
            {
                OnDeactivate();
                Deactivated?.Invoke(this, new DeactivationEventArgs(previous));
            });
        }

        void IScreenState.Close()
        {
            // A screen is deactivated before it is closed.
            ((IScreenState)this).Deactivate();
            SetState(ScreenState.Closed, previous =>
            {
                OnClose();
                Closed?.Invoke(this, new CloseEventArgs(previous));
            });
        }

        // View

        public UIElement View { get; private set; }

        void IViewAware.AttachView(UIElement view)
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));
            View = view;
            OnViewAttached(view);
        }

        private void OnViewAttached(UIElement view)
        {
            if (view is FrameworkElement element)
            {
                if (element.IsLoaded)
                    OnViewLoaded();
                else
                    element.Loaded += (sender, args) => OnViewLoaded();
            }
        }

        /// <summary>Runs each time the attached view raises Loaded.</summary>
        protected virtual void OnViewLoaded()
        {
        }

        // Closing

        public virtual Task<bool> CanCloseAsync() => Task.FromResult(CanClose());

        protected virtual bool CanClose() => true;

        /// <summary>
        /// Asks the parent to close this screen; dialogResult goes to a dialog window's result.
        /// </summary>
        public virtual void RequestClose(bool? dialogResult = null)
        {
            if (Parent is IChildDelegate parent)
                parent.CloseItem(this, dialogResult);
            else
                throw new InvalidOperationException($"Unable to close {GetType()}: its parent {Parent?.GetType().ToString() ?? "(none)"} does not close children");
        }
    }

    /// <summary>
    /// Life-cycle calls for items that may or may not be screens; items that are not screens are
    /// left alone.
    /// </summary>
    public static class ScreenExtensions
    {
        public static void TryActivate(object item) => (item as IScreenState)?.Activate();

        public static void TryDeactivate(object item) => (item as IScreenState)?.Deactivate();

        public static void TryClose(object item) => (item as IScreenState)?.Close();
    }
}
