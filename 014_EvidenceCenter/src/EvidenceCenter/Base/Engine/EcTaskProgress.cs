using System;
using System.Threading;

namespace EvidenceCenter.Base.Engine
{
    /// <summary>
    /// One progress report of an engine task, as the task panel reads it: identity, place in the
    /// task tree, state, progress and the ids of what the task works on.
    /// </summary>
    public class EcTaskProgress
    {
        public int Id { get; set; }

        /// <summary> Text form of the task's Guid. </summary>
        public string Guid { get; set; }

        /// <summary> Id of the parent task, -1 for a root task. </summary>
        public int ParentTaskId { get; set; } = -1;

        public ThreadPriority Priority { get; set; }

        /// <summary> Display name of the task. </summary>
        public string DescriptionArgs { get; set; }

        public Subject Subject { get; set; }

        public TaskStatus State { get; set; }

        /// <summary> Engine's status line; empty when the engine gave none. </summary>
        public string Status { get; set; }

        public int Progress { get; set; }

        public DateTime EnqueueTime { get; set; }

        public DateTime StartTime { get; set; }

        public long ElapsedMilliseconds { get; set; }

        /// <summary> The task's data folder under the case data root. </summary>
        public string DataDirName { get; set; }

        public int DiskId { get; set; }

        public int SearchRequestID { get; set; }

        public int ProfileId { get; set; }

        public int ReportId { get; set; }

        public string TargetFilePath { get; set; }
    }
}
