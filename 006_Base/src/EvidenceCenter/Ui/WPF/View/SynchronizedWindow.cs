/*
 * Exposes a WPF Dispatcher through ISynchronizeInvoke, so code written against that interface can
 * run delegates on the dispatcher's thread. Each member forwards unchanged to a single wrapper
 * built in the constructor. An IAsyncResult from BeginInvoke is passed back to EndInvoke on this
 * same instance.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;
using EvidenceCenter.ViewDataProvider.Interfaces;
using Base.Ui.WPF.View;

namespace EvidenceCenter.Ui.WPF.View;

internal class SynchronizedWindow : ISynchronizedWindow, ISynchronizeInvoke
{
    private readonly DispatcherSynchronizeInvoke _syncInvoke;

    public SynchronizedWindow(Dispatcher dispatcher)
    {
        _syncInvoke = new DispatcherSynchronizeInvoke(dispatcher);
    }

    #region ISynchronizeInvoke Members
    public IAsyncResult BeginInvoke(Delegate method, object[] args)
    {
        return _syncInvoke.BeginInvoke(method, args);
    }

    public object EndInvoke(IAsyncResult result)
    {
        return _syncInvoke.EndInvoke(result);
    }

    public object Invoke(Delegate method, object[] args)
    {
        return _syncInvoke.Invoke(method, args);
    }

    /// <summary>
    /// Callers check this to decide whether they must marshal through Invoke or BeginInvoke.
    /// </summary>
    public bool InvokeRequired => _syncInvoke.InvokeRequired;
    #endregion
}
