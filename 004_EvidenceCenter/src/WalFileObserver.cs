/*
 * Watches a file by reading whatever bytes lie past the last read offset on each worker tick, and
 * raises LineRead once with all of that text as one string. Start resets the offset to zero, so
 * the first read delivers the whole file. Stop disposes the worker and then performs one last
 * read. A lock-guarded flag keeps reads from overlapping, and the offset moves forward only after
 * a read succeeds.
 */
#nullable enable
using System;
using System.IO;

/// <summary>
/// Периодически дочитывает текст, дописанный в конец файла.
/// </summary>
public class LogFileTailer
{
    public System.EventHandler<LineReadEventArgs>? LineRead;

    private const int IntervalMs = 1000;
    private readonly string filePath;
    /// <summary>
    /// Byte offset into the file up to which text has already been delivered.
    /// </summary>
    private long position;
    private WorkerThread? worker;
    private bool isReading;
    private readonly object _lock = new object();

    public LogFileTailer(string filePath)
    {
        this.filePath = filePath;
    }

    public string FilePath
    {
        get { return filePath; }
    }

    /// <summary>
    /// Запускает чтение файла с начала.
    /// </summary>
    public void Start()
    {
        position = 0L;
        worker = new WorkerThread(ProfileHolder.DecodeString("", 8), OnTick, null, IntervalMs, true, true);
    }

    /// <summary>
    /// Останавливает наблюдение и дочитывает оставшиеся данные.
    /// </summary>
    public void Stop()
    {
        if (worker != null)
        {
            worker.Dispose();
            worker = null;
        }
        ReadNewContent();
    }

    private void OnTick(object? state)
    {
        ReadNewContent();
    }

    private bool TryBeginRead()
    {
        lock (_lock)
        {
            if (isReading) return false; // Уже читаем
            isReading = true;
            return true;
        }
    }

    private void EndRead()
    {
        lock (_lock)
        {
            isReading = false;
        }
    }

    private void ReadNewContent()
    {
        // If a read is already in progress, this call returns at once, and that includes the final
        // call from Stop.
        if (!TryBeginRead()) return;

        try
        {
            var currentSize = new FileInfo(FilePath).Length;

            // When there is nothing new, or the file has shrunk below the offset, no event is
            // raised.
            if (position >= currentSize) return;

            using (var fs = File.Open(FilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(fs))
            {
                reader.BaseStream.Seek(position, SeekOrigin.Begin);
                var text = reader.ReadToEnd();
                LineRead?.Invoke(this, new LineReadEventArgs { Line = text });
            }

            // Any exception skips this line, so the next call retries from the same offset.
            position = currentSize;
        }
        catch (System.Exception) { }
        finally
        {
            EndRead();
        }
    }
}

/// <summary>
/// Контейнер для прочитанного текста.
/// </summary>
public class LineReadEventArgs : EventArgs
{
    public string? Line { get; set; }
}
