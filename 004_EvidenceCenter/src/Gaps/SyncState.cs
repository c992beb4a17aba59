/// <summary>A file's document status as stored; State3 is the value a file gets before any document check.</summary>
public enum SyncState
{
    State3 = 3
}
