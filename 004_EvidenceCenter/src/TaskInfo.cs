/// <summary>
/// Immutable result of a task: its TaskStatus, an optional payload object and the BackgroundJob it
/// belongs to. The one-argument constructor gives Completed status and a null payload for that job.
/// </summary>
public class TaskInfo {
    private readonly EvidenceCenter.Base.TaskStatus status;
    private readonly object payload;
    private readonly BackgroundJob source;

    public EvidenceCenter.Base.TaskStatus Status {
        get { return status; }
    }

    public object Payload {
        get { return payload; }
    }

    public BackgroundJob Source {
        get { return source; }
    }

    public TaskInfo(EvidenceCenter.Base.TaskStatus status, object payload, BackgroundJob source) {
        this.status = status;
        this.payload = payload;
        this.source = source;
    }

    public TaskInfo(BackgroundJob source) : this(EvidenceCenter.Base.TaskStatus.Completed, null, source) {
    }
}
