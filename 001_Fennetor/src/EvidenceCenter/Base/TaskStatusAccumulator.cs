using System.Threading;

namespace EvidenceCenter.Base
{
    /// <summary>
    /// Counts the items a task handled well and the failures it met, and tells the task's status
    /// from them. Safe to share between threads.
    /// </summary>
    public class TaskStatusAccumulator
    {
        private int successes;

        private int failures;

        public void SuccessItem()
        {
            Interlocked.Increment(ref successes);
        }

        public void FailureOccurred()
        {
            Interlocked.Increment(ref failures);
        }

        /// <summary>
        /// Success when only successes were counted, Failure when only failures were, Errors when
        /// both were, and NotStarted while nothing was counted.
        /// </summary>
        public TaskStatus Status
        {
            get
            {
                bool failed = Volatile.Read(ref failures) > 0;
                bool succeeded = Volatile.Read(ref successes) > 0;
                if (failed)
                {
                    return succeeded ? TaskStatus.Errors : TaskStatus.Failure;
                }
                return succeeded ? TaskStatus.Success : TaskStatus.NotStarted;
            }
        }
    }
}
