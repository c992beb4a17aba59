using System;

/// <summary>
/// Basic information about a segment of a transferred file.
/// </summary>
public class SegmentTransfer
{
    /// <summary>
    /// Tells how many bytes were already read.
    /// </summary>
    private long readCount;
    /// <summary>
    /// Tells where this segment starts in the read-through file.
    /// </summary>
    private long startOffset = default;
    /// <summary>
    /// Tells the position of the read-through cursor.
    /// </summary>
    private long position = default;
    /// <summary>
    /// Tells the size of this segment.
    /// </summary>
    private long length = default;
    /// <summary>
    /// Tells where this segment ends.
    /// </summary>
    private long endOffset = default;
    /// <summary>
    /// Logger instance.
    /// </summary>
    private Fennetor.Core.Logging.IBasicLogger logger = default;
    /// <summary>
    /// A callback method which is notified once the content of this segment is ready.
    /// </summary>
    private ProgressToken source = default;
    /// <summary>
    /// Label is left out when the segment is serialized.
    /// </summary>
    [System.NonSerialized]
    internal string Label = default;

    #region Pointer

    /// <summary>
    /// Start position of this segment.
    /// </summary>
    public long StartOffset
    {
        get => startOffset;
        private set => startOffset = value;
    }

    #endregion

    #region Absolute pointer

    /// <summary>
    /// Position of the read-through cursor.
    /// </summary>
    public long Position
    {
        get => position;
        private set => position = value;
    }

    #endregion

    /// <summary>
    /// Length of this segment.
    /// </summary>
    public long Length
    {
        get => length;
        private set => length = value;
    }

    /// <summary>
    /// End position of this segment.
    /// </summary>
    public long EndOffset
    {
        get => endOffset;
        private set => endOffset = value;
    }

    /// <summary>
    /// Logger instance.
    /// </summary>
    public Fennetor.Core.Logging.IBasicLogger Logger
    {
        get => logger;
        private set => logger = value;
    }

    /// <summary>
    /// Callback to notify once the segment is complete.
    /// </summary>
    public ProgressToken Source
    {
        get => source;
        private set => source = value;
    }

    #region Constructors

    /// <summary>
    /// Initializes an instance of this class.
    /// </summary>
    /// 
    /// <param name="Poi">
    /// An absolute pointer regarding the top-parent file including all its delimiters;
    /// </param>
    /// <param name="Content">
    /// Initially prepared memory content.
    /// </param>
    /// <param name="TakenProcedure">
    /// Callback method to notify once the content is ready.
    /// </param>
    /// <param name="logger">
    /// Logger instance to be passed in.
    /// </param>
    public SegmentTransfer(
        long Poi,
        byte[] Content,
        ProgressToken TakenProcedure,
        Fennetor.Core.Logging.IBasicLogger logger
        )
    {
        // The cursor and the start both begin at the same absolute pointer, so a fresh segment has
        // nothing skipped before its cursor.
        Position = Poi;
        StartOffset = Poi;
        Length = Content.Length;
        EndOffset = EndOffset + Length;
        Source = TakenProcedure;
        Logger = logger;
    }

    #endregion

    #region Public API

    /// <summary>
    /// Retargets this segment. The cursor is moved by <paramref name="Poi"/>; a negative
    /// value also moves the start of the segment back.
    /// </summary>
    /// 
    /// <param name="Poi">
    /// Offset by which the cursor is moved.
    /// </param>
    /// <param name="Size">
    /// Size to which the segment is to be retargeted.
    /// </param>
    /// <param name="TakenProcedures">
    /// Callback method to notify once the content is ready.
    /// </param>
    public void WriteChunk(long Poi, long Size, ProgressToken TakenProcedures)
    {
        // Poi is relative to the current cursor, not an absolute pointer; moving back by a
        // negative Poi also pulls the start back by the same amount.
        Position = Position + Poi;
        if (Poi < 0)
            StartOffset = StartOffset + Poi;
        Length = Size;
        // The end grows by Size on top of its previous value rather than being set from the start.
        EndOffset = EndOffset + Size;
        Source = TakenProcedures;
        // Resetting the counter lets Advance count the new Size from zero, so the retargeted
        // segment has to be read in full again before it completes.
        readCount = 0;
    }

    /// <summary>
    /// Sets the start and the end of this segment.
    /// </summary>
    /// 
    /// <param name="Poi">
    /// Start position of the segment.
    /// </param>
    /// <param name="Size">
    /// End position of the segment.
    /// </param>
    public void SetRange(long Poi, long Size)
    {
        StartOffset = Poi;
        EndOffset = Size;
        readCount = 0;
    }

    #endregion

    #region Private routines

    /// <summary>
    /// Moves the read counter forward by the given number of bytes, not past the length
    /// of the segment. Once the whole segment has been read, the callback is notified.
    /// </summary>
    /// 
    /// <param name="Size">
    /// Block length in bytes to emulate reading.
    /// </param>
    /// 
    /// <returns>
    /// True if the whole segment has been read.
    /// </returns>
    internal bool Advance(
        int Size
        )
    {
        // The step is clamped to what is left, so the counter never passes Length; e.g. Length
        // 100, readCount 90, Size 32 adds only 10. Once the counter equals Length, every further
        // call adds zero and completes again.
        readCount += Math.Min(Length - readCount, Size);
        // A segment of Length 0 completes on its first Advance, even with Size 0.
        if (readCount == Length)
            return TryComplete();
        return false;
    }

    /// <summary>
    /// Notifies the callback, if any, that the segment is complete.
    /// </summary>
    /// 
    /// <returns>
    /// Always true.
    /// </returns>
    internal bool TryComplete()
    {
        // Without a callback nothing is notified, yet the segment still counts as complete.
        if (Source != null)
            SafeInvoker.RunFilteredWithLogger(Logger, new Action(NotifySource), null, null, false);
        return true;
    }

    private void NotifySource()
    {
        // The segment passes itself, so the callback can read its offsets, length and label.
        Source.Invoke(this);
    }

    #endregion
}
