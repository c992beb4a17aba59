/// <summary>
/// Item event data that also keeps the BackgroundJob it came from; all other values go to
/// ItemEventArgs.
/// </summary>
public class TableItemEventArgs : ItemEventArgs {
    public BackgroundJob Job { get; private set; }

    public TableItemEventArgs(BackgroundJob job, RecordKind context, int id, string path, string message, object data) : base(context, id, path, message, data) {
        Job = job;
    }
}
