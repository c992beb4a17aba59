using System;
using Fennetor.Core.Logging;

namespace EvidenceCenter.ViewDataProvider.AddDataSourceWizard
{
    // Stand-in for the acquisition engine's host, which is not part of this tree: it only holds
    // what an acquisition runs under (its settings, the log and the progress callback).

    /// <summary>
    /// What an acquisition runs under.
    /// </summary>
    public interface IAcquisitionHost
    {
        AcquisitionSettings Settings { get; }

        ILogger Logger { get; }

        /// <summary> Receives a status text and a percentage; null when nobody listens. </summary>
        Action<string, int> Progress { get; }
    }

    /// <summary>
    /// Settings of an acquisition run; the defaults when made with no arguments.
    /// </summary>
    public class AcquisitionSettings
    {
    }

    public class AcquisitionHost : IAcquisitionHost
    {
        public AcquisitionHost(AcquisitionSettings settings, ILogger logger, Action<string, int> progress)
        {
            Settings = settings;
            Logger = logger;
            Progress = progress;
        }

        public AcquisitionSettings Settings { get; }

        public ILogger Logger { get; }

        public Action<string, int> Progress { get; }
    }
}
