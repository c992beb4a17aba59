/*
 * Polls the target folder's free space on a background WorkerThread and raises
 * FreeSpaceIsNotEnough with the folder path once DiskSpace reports too little. Start, Stop and
 * Dispose coordinate only through atomic swaps of _timer, so at most one poller exists at a time
 * and stopping twice does nothing.
 */
using System;
using System.Threading;

namespace EvidenceCenter.Base.Acquisition {
    public delegate void FreeSpaceIsNotEnoughHandler(string drive);

    public class FreeSpaceCheckTimer : IDisposable {
        /// <summary>
        /// Period value handed to WorkerThread between checks.
        /// </summary>
        private const int FreeSpaceCheckTimeout = 1000;

        private readonly string _targetFolder;
        private WorkerThread _timer;

        [NonSerialized]
        internal string pendingStatus;

        public event FreeSpaceIsNotEnoughHandler FreeSpaceIsNotEnough;

        public FreeSpaceCheckTimer(string targetFolder) {
            _targetFolder = targetFolder;
        }

        private void OnFreeSpaceCheckTimeout(object sender) {
            if (!DiskSpace.HasEnoughFreeSpace(_targetFolder)) {

                //  We should stop the timer not to receive the event several times 
                Stop();

                // Copying the event to a local means a subscriber removed on another thread
                // between the null check and the call cannot cause a null invocation.
                var handler = FreeSpaceIsNotEnough;
                if (handler != null) {
                    handler(_targetFolder);
                } 
            }
        }

        public void Start() {
            var timer = new WorkerThread("Free disk space checker", OnFreeSpaceCheckTimeout, null, FreeSpaceCheckTimeout, false, true);

            // Installs the new thread only when none is held. A Start that finds one already
            // running disposes its own unused thread instead of replacing the running one.
            if (Interlocked.CompareExchange(ref _timer, timer, null) != null)
            {
                // _timer was already not null:
                // Lost the race.
                timer.Dispose();
                return;
            }

            _timer = timer;
            _timer.Start();
        }

        public void Stop() {
            // The atomic swap hands the held thread to exactly one caller for disposal, and later
            // calls get null and skip disposal.
            WorkerThread timer = Interlocked.Exchange(ref _timer, null);
            timer?.Dispose();
        }

        public void Dispose() {
            Stop();
        }
    }
}
