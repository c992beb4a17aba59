/*
 * Runs a carving scan over a set of data sources and records the resulting status. ScanProfiles
 * gathers the sources' scanners into a ScanState along with a CarveSession and a status
 * accumulator. It then runs the session through SafeInvoker, passing a failure callback that marks
 * the accumulator. Progress and change hooks are handed out as delegate tokens through Attach,
 * Detach and Notify.
 */
using EvidenceCenter.Base;
using Fennetor.Core.Logging;
using System;
using System.Collections.Generic;
using Fennetor.IO;

public class ProfileScanTask : IObserverHub
{
    private IItemVisitor visitor;

    private IByteProvider byteProvider;

    private TaskStatus status;

    private ICancelableTask listener;

    [NonSerialized]
    internal string Label;

    public ProfileScanTask(IItemVisitor visitor, IByteProvider byteProvider)
    {
        this.visitor = visitor;
        this.byteProvider = byteProvider;
    }

    public TaskStatus Status
    {
        get { return status; }
        private set { status = value; }
    }

    public ICancelableTask Listener
    {
        get { return listener; }
        set { listener = value; }
    }

    /// <summary>
    /// Each call wraps OnProgress in a new token, and OnProgress does nothing unless a subclass
    /// overrides it.
    /// </summary>
    public void Attach(IItemObserver observer) { observer.OnAdded(new ItemToken(OnProgress)); }

    public void Detach(IItemObserver observer) { observer.OnRemoved(new ItemToken(OnProgress)); }

    protected virtual void OnProgress(long position, double percent) { }

    public void Notify(IChangeNotifier notifier) { notifier.Attach(new NotificationToken(visitor.Visit)); }

    public void ScanProfiles(IReadOnlyCollection<IDataSourceHolder> sources, IBasicLogger logger)
    {
        ProfileScanTask.ScanState state = new ProfileScanTask.ScanState();
        state.Accumulator = new TaskStatusAccumulator();
        state.ProfileTypes = new Dictionary<SignatureScanner, DataProfileType>();
        foreach (IDataSourceHolder source in sources)
        {
            // Every scanner gets the same profile type, and two holders sharing one Source make
            // Add throw.
            state.ProfileTypes.Add(source.Source, (DataProfileType)20000);
        }

        // With no sources the method returns before any session exists, leaving Status unchanged.
        if (state.ProfileTypes.Keys.Count == 0)
            return;
        // Listener is read here, so it must be set before ScanProfiles is called to reach the
        // session.
        state.Worker = new CarveSession(byteProvider, this, Listener, logger, state.Accumulator);
        SafeInvoker.RunWithLogger(logger, new Action(state.ReportKeys), new Action(state.ReportFailure), null);
        Status = state.Accumulator.Status;
    }

    private sealed class ScanState
    {
        public CarveSession Worker;

        public Dictionary<SignatureScanner, DataProfileType> ProfileTypes;

        public TaskStatusAccumulator Accumulator;

        [NonSerialized]
        internal string Label;

        public ScanState() { }

        internal void ReportKeys() { Worker.Execute(ProfileTypes.Keys); }

        internal void ReportFailure() { Accumulator.FailureOccurred(); }
    }
}
