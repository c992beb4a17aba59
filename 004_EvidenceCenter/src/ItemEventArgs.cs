/*
 * Event data for one item: a RecordKind context, numeric id, path, and an optional message and
 * payload object. Each property is set only in a constructor and is read-only afterwards.
 */
using System;

public class ItemEventArgs : System.EventArgs {
    public RecordKind Context { get; private set; }

    public int Id { get; private set; }

    public string Path { get; private set; }

    public string Message { get; private set; }

    public object Data { get; private set; }

    public ItemEventArgs(RecordKind context, int id, string path, string message = null, object data = null) {
        Context = context;
        Id = id;
        Path = path;
        Message = message;
        Data = data;
    }

    /// <summary>
    /// Used when no single item is meant: the id becomes 0 and the path an empty string.
    /// </summary>
    public ItemEventArgs(RecordKind context, string message, object data) : this(context, 0, string.Empty, message, data) {
    }
}
