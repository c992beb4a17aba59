/*
 * Wraps one file path and at most one open stream, opened either for shared appending or for
 * exclusive reading. Both open methods enter the lock monitor and leave it entered. Close disposes
 * the stream, can delete the file, then exits the monitor, so each open pairs with Close or
 * Dispose on the same thread. AppendTo and Write do nothing here and exist for subclasses to
 * override.
 */
using System;
using System.IO;
using System.Threading;

internal class LogWriter : IDisposable
{
    private string _path;
    private FileStream _stream;
    private readonly object _lock = new object();

    public string Path => _path;

    protected void SetPath(string path)
    {
        _path = path;
    }

    public FileStream Stream => _stream;

    protected void SetStream(FileStream stream)
    {
        _stream = stream;
    }

    public LogWriter(string path)
    {
        SetPath(path);
    }

    public void OpenForAppend()
    {
        // A null or empty path leaves the stream unset and the lock untaken.
        if (string.IsNullOrEmpty(Path)) return;
        Monitor.Enter(_lock);
        SetStream(new FileStream(Path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite));
    }

    protected bool TryOpenRead()
    {
        Monitor.Enter(_lock);
        try
        {
            SetStream(new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.None));
        }
        catch (FileNotFoundException)
        {
            return false;
        }
        return true;
    }

    protected void Close(bool deleteFile = false)
    {
        try
        {
            var fs = Stream;
            fs?.Dispose();
            SetStream(null);
            if (deleteFile)
            {
                SafeInvoker.RunFiltered(Delete, _ => true, null);
            }
        }
        finally
        {
            // The IsEntered check lets Close or Dispose run safely when no open call took the lock
            // on this thread.
            if (Monitor.IsEntered(_lock)) Monitor.Exit(_lock);
        }
    }

    public void Dispose()
    {
        Close(false);
    }

    public virtual void AppendTo(LogWriter writer)
    {
    }

    public virtual void Write(ArtifactRecord value)
    {
    }

    private void Delete()
    {
        Fennetor.IO.File.Delete(Path);
    }
}
