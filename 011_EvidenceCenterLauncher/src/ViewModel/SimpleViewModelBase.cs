using System;
using System.Threading;
using Stylet;

namespace EvidenceCenter.Launcher.ViewModel;

/// <summary>
/// Base class for view-models that have "simple" workflow i.e. one-view-multiple-pages or no internal pages at all.
/// </summary>
public abstract class SimpleViewModelBase : Conductor<IViewModelBase>, IViewModelBase
{
    /// <summary>
    /// Starts valid so a view-model that never sets it is not treated as invalid.
    /// </summary>
    private bool _isValid = true;

    public virtual bool IsValid
    {
        get => _isValid;
        set => SetAndNotify(ref _isValid, value);
    }

    protected virtual void OnFirstTimeViewLoaded()
    {
    }

    private int _isLoaded;

    protected sealed override void OnViewLoaded()
    {
        base.OnViewLoaded();

        // Interlocked.Exchange makes the first-load hook run exactly once, even if the view is
        // loaded again.
        if (Interlocked.Exchange(ref _isLoaded, 1) == 0)
        {
            OnFirstTimeViewLoaded();
        }
    }

    protected sealed override void OnInitialActivate()
    {
        base.OnInitialActivate();
    }

    public Guid ModelGuid => GetType().GUID;
}
