using Base.Ui.WPF.Helpers;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using EvidenceCenter.Ui.WPF.Extensions;
using EvidenceCenter.Ui.WPF.ViewModel.Events.Data;
using EvidenceCenter.ViewDataProvider.Interfaces;
using System;
using System.Threading;

namespace EvidenceCenter.Ui.WPF.ViewModel;

public abstract class ViewModelWithMultipleActiveItemsBase : Stylet.Conductor<ViewDataProvider.Interfaces.IViewModelBase>.Collection.AllActive, IViewModelBase, IRecipient<CultureEvent>
{
    private int _isLoaded = 0;

    public object DataViewsLock
    {
        get;
        set;
    } = null!;
    public Guid ModelGuid => GetType().GUID;

    public string SettingsContainerName => GetType().Name;

    protected ViewModelWithMultipleActiveItemsBase() : base()
    {
        // Settings load before the lock and messenger registration, so overridden setters called
        // during loading must not rely on either.
        ForceLoadSettings();
        DataViewsLock = new object();
        MessengerHelper.Register(this);
    }

    // Settings

    /// <summary>
    /// Stylet calls Deactivate by itself when we switch active content
    /// we decide when to save user settings
    /// </summary>
    protected bool SaveVMPropertiesOnDeactivate { get; set; } = true;

    /// <summary>
    /// The finally makes sure Stylet's own deactivation runs even when saving settings throws.
    /// </summary>
    protected override void OnDeactivate()
    {
        try
        {
            if (SaveVMPropertiesOnDeactivate)
            {
                ForceSaveSettings();
            }
        }
        finally
        {
            base.OnDeactivate();
        }
    }

    private bool _isValid = true;
    /// <summary>
    /// This parameter used to undirectly prevent dialog closing in showdialog window, 
    /// when user opens input data modal window
    /// </summary>
    public virtual bool IsValid
    {
        get
        {
            return _isValid;
        }
        protected set
        {
            SetAndNotify(ref _isValid, value);
        }
    }
    // 
    // Extract result is used when VM is a content of showdialog window
    // 
    public ViewDataProvider.Results.IReturnedResult? ExtractResult => null;

    public Guid InstanceGuid
    {
        get;
        set;
    }

    protected void ForceLoadSettings()
    {
        this.LoadSettings();
    }

    protected void ForceSaveSettings()
    {
        this.SaveSettings();
    }

    protected virtual void OnFirstTimeViewLoaded()
    {
    }

    /// <summary>
    /// Sealed so derived view models put first-load work in OnFirstTimeViewLoaded;
    /// base.OnViewLoaded still runs on every call, even if the hook throws.
    /// </summary>
    protected override sealed void OnViewLoaded()
    {
        try
        {
            // For some reason ui thread is invoking any attached to view VM 
            // here 2-3 times whilst first init in some (!) cases. 
            // It does not matter now, as default implementation of OnFirstTimeViewLoaded is empty
            // But, in the future it could become a problem 
            if (Interlocked.Exchange(ref _isLoaded, 1) == 0)
            {
                OnFirstTimeViewLoaded();
            }
        }
        finally
        {
            base.OnViewLoaded();
        }
    }

    public void Receive(CultureEvent message)
    {
        // Runs for every CultureEvent received through the messenger registration made in the
        // constructor.
        ManualPropertyRefreshOverride();
    }
    public void ManualPropertyRefreshOverride()
    {
        // A null or empty property name tells WPF bindings that every property changed, which
        // re-reads localized text after a culture switch.
        OnPropertyChanged(null!);
        NotifyOfPropertyChange("");
    }
}
