/*
 * Base conductor for view models: it loads settings when built and saves them on deactivation
 * unless turned off, and it listens for CultureEvent. On a culture change it refreshes every
 * binding and recomputes DisplayName from DisplayNameImpl. Interlocked flags make the
 * first-view-load and first-layout hooks run at most once per instance. The first load subscribes
 * to LayoutUpdated, and that event leads to the first-layout hook. Setter helpers raise an IsValid
 * change only after the underlying set reports a change.
 */
using Base.Ui.WPF.ViewModel;
using EvidenceCenter.ViewDataProvider.Interfaces.ViewModel;
using Stylet;
using System.Diagnostics;
using System;
using System.Threading;
using System.Windows.Input;
using Base.Ui.WPF.Events;
using Base.Ui.WPF.Helpers;
using EvidenceCenter.ViewDataProvider.Results;
using EvidenceCenter.ViewDataProvider.Interfaces;
using EvidenceCenter.Ui.WPF.Extensions;
using EvidenceCenter.Ui.WPF.ViewModel.Events.Data;
using System.Runtime.CompilerServices;

namespace EvidenceCenter.Ui.WPF.ViewModel
{
    public abstract class ViewModelBase
        : Conductor<EvidenceCenter.ViewDataProvider.Interfaces.IViewModelBase>, IViewModelBase,
            CommunityToolkit.Mvvm.Messaging.IRecipient<CultureEvent>
    {
        /// <summary>
        /// Flags hold 0 or 1. Interlocked.Exchange swaps in 1 and returns the old value, so only
        /// the first caller sees 0.
        /// </summary>
        private int _isLoaded;
        private int _isLayoutUpdated;
        /// <summary>
        /// Defaults to true, so every deactivation saves settings unless a subclass sets this to
        /// false.
        /// </summary>
        private bool _saveVMPropertiesOnDeactivate = true;
        private bool _isValid = true;
        private readonly Guid _instanceGuid;

        protected ViewModelBase()
        {
            // Runs before any derived constructor body, so values assigned there replace the
            // loaded ones.
            ForceLoadSettings();
            // Registering here makes Receive run whenever a CultureEvent is sent.
            MessengerHelper.Register<CultureEvent>(this);
            _instanceGuid = Guid.NewGuid();
        }

        protected void ForceLoadSettings()
        {
            this.LoadSettings();
        }

        protected bool SaveVMPropertiesOnDeactivate
        {
            get => _saveVMPropertiesOnDeactivate;
            set => _saveVMPropertiesOnDeactivate = value;
        }

        protected override void OnDeactivate()
        {
            // Settings are saved before base.OnDeactivate runs.
            if (SaveVMPropertiesOnDeactivate)
            {
                Trace.WriteLine($"Automatically saved settings for {DisplayName}");
                ForceSaveSettings();
            }

            base.OnDeactivate();
            Trace.WriteLine(DisplayName + " deactivated");
        }

        public virtual bool IsValid
        {
            get => _isValid;
            set
            {
                // Asks WPF to re-query CanExecute on commands only when the value really changed.
                if (SetAndNotify(ref _isValid, value))
                {
                    CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        /// <summary>
        /// Raises IsValid change without touching _isValid, for overrides whose getter derives
        /// validity from other state; unlike the setter, it does not re-query commands.
        /// </summary>
        protected void InvalidateIsValidState()
        {
            NotifyOfPropertyChange(nameof(IsValid));
        }

        protected bool SetAndNotifyWithSync<T>(ref SynchronizedObservableCollection<T> collection,
            SynchronizedObservableCollection<T> newCollection, [CallerMemberName] string propertyName = "")
        {
            // The property change is raised only when SetWithSync reports a change, and its result
            // is returned.
            if (!CollectionSynchronizationHelper.SetWithSync(ref collection, newCollection))
                return false;

            NotifyOfPropertyChange(propertyName);
            return true;
        }

        protected bool SetAndNotifyWithIsValidatedAndSync<T>(ref SynchronizedObservableCollection<T> collection,
            SynchronizedObservableCollection<T> newCollection, [CallerMemberName] string propertyName = "")
        {
            // This chains onto the synchronized set and raises the IsValid change only if the
            // collection was replaced.
            if (!SetAndNotifyWithSync(ref collection, newCollection, propertyName))
                return false;

            InvalidateIsValidState();
            return true;
        }

        protected bool SetAndNotifyWithIsValidated<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            if (!SetAndNotify(ref field, value, propertyName))
            {
                return false;
            }

            InvalidateIsValidState();
            return true;
        }

        public virtual IReturnedResult? ExtractResult => null;

        /// <summary>
        /// A type GUID is shared by all instances of one class; InstanceGuid is unique for each
        /// object.
        /// </summary>
        public Guid ModelGuid => GetType().GUID;
        public Guid InstanceGuid => _instanceGuid;

        /// <summary>
        /// The runtime class name is used, so each subclass gets its own settings container;
        /// classes with the same simple name in different namespaces share one.
        /// </summary>
        public string SettingsContainerName => GetType().Name;

        protected void ForceSaveSettings()
        {
            this.SaveSettings();
        }

        protected virtual void OnFirstTimeViewLoaded()
        {
            // This is reached once, so the handler is attached a single time.
            View.LayoutUpdated += ViewLayoutUpdated;
            Trace.WriteLine(
                $"View of {GetType()} (GUID: {ModelGuid}) is loaded for the first time");
        }

        private void ViewLayoutUpdated(object? sender, EventArgs e)
        {
            // The first LayoutUpdated swaps 0 to 1 and calls the hook; later events see 1 and skip
            // it.
            if (Interlocked.Exchange(ref _isLayoutUpdated, 1) == 0)
            {
                OnFirstTimeViewLayoutUpdated();
            }
        }

        protected virtual void OnFirstTimeViewLayoutUpdated()
        {
            Trace.WriteLine(
                $"View layout of {GetType()} (GUID: {ModelGuid}) is updated for the first time");
            // In tutorial mode, the first layout pass announces that dialog content changed.
            if (TutorialHelper.IsTutorialMode)
                MessengerHelper.Send(new DialogContentChangedEvent());
        }

        /// <summary>
        /// Sealed, so subclasses hook into OnFirstTimeViewLoaded instead.
        /// </summary>
        protected sealed override void OnViewLoaded()
        {
            base.OnViewLoaded();
            if (Interlocked.Exchange(ref _isLoaded, 1) == 0)
            {
                OnFirstTimeViewLoaded();
            }
        }

        protected sealed override void OnInitialActivate()
        {
            base.OnInitialActivate();
        }

        protected override void OnActivate()
        {
            base.OnActivate();
            Trace.WriteLine(DisplayName + " activated");
        }

        private Func<string>? _getDisplayName;

        public Func<string>? DisplayNameImpl
        {
            get => _getDisplayName;
            // Setting this evaluates the delegate immediately, and assigning null also sets
            // DisplayName to null.
            set
            {
                _getDisplayName = value;
                DisplayName = _getDisplayName?.Invoke();
            }
        }

        public virtual void Receive(CultureEvent message)
        {
            ManualPropertyRefreshOverride();
            // Without a delegate, the current DisplayName is kept.
            DisplayName = DisplayNameImpl?.Invoke() ?? DisplayName;
        }

        protected void ManualPropertyRefreshOverride()
        {
            // A null and an empty property name both mean all properties changed, and this signal
            // is raised through both notification paths.
            OnPropertyChanged((string?)null);
            NotifyOfPropertyChange("");
        }
    }
}
