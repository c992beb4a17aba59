/*
 * Exposes a read-only window of Length bytes from a stream opened through CaseDatabase, starting
 * where that stream is positioned when opened. Position, Seek and Read convert window-relative
 * offsets by adding or subtracting that start, and Read keeps reads inside the window.
 */
using System;
using System.IO;
using Fennetor.IO;

internal sealed class SubStream : Fennetor.IO.FileStream
{
    private System.IO.FileStream _baseStream;
    private readonly long _apparentLength;
    private readonly long _apparentStart;

    [NonSerialized] private string _fullName;

    internal SubStream(CaseDatabase doc, long sec, string pathname, long size) : base(pathname)
    {
        _baseStream = doc.OpenFileStream(sec);
        _apparentLength = size;
        // The window start is taken from the stream's position right after opening, so all later
        // offsets are relative to it.
        _apparentStart = _baseStream.Position;
        _fullName = pathname;
    }

    public override void Flush()
    {
    }

    public override long Seek(long offset, SeekOrigin origin)
    {
        if (_baseStream == null) return -1;

        long virtualpos;
        switch (origin)
        {
            case SeekOrigin.Current:
                virtualpos = offset;
                break;
            case SeekOrigin.End:
                // Removes the bytes that lie past the window, so End means the window's end: with
                // base length 1000, start 100 and Length 500, offset 0 becomes -400 and lands at
                // 600.
                virtualpos = offset - (_baseStream.Length - _apparentStart - Length);
                break;
            case SeekOrigin.Begin:
                virtualpos = _apparentStart + offset;
                break;
            default:
                virtualpos = 0;
                break;
        }

        _baseStream.Seek(virtualpos, origin);
        return _baseStream.Position - _apparentStart;
    }

    public override void SetLength(long value)
    {
    }

    public override int Read(byte[] buffer, int offset, int count)
    {
        long howmany;

        if (_baseStream == null) return 0;
        // Bytes left in the window; with Length 500 and relative position 450, a request for 100
        // reads at most 50.
        howmany = Length - (_baseStream.Position - _apparentStart);

        if (howmany < 0) return 0;
        var read = (int) Math.Min(count, howmany);
        return _baseStream.Read(buffer, offset, read);
    }

    public override void Write(byte[] buffer, int offset, int count)
    {
    }

    public override bool CanRead
    {
        get
        {
            return _baseStream?.CanRead ?? false;
        }
    }

    public override bool CanSeek
    {
        get
        {
            return _baseStream?.CanSeek ?? false;
        }
    }

    public override bool CanWrite
    {
        get
        {
            return false;
        }
    }

    public override long Length
    {
        get
        {
            return _apparentLength;
        }
    }

    public override long Position
    {
        get
        {
            if (_baseStream == null) return -1;
            return _baseStream.Position - _apparentStart;
        }
        set
        {
            if (_baseStream != null) _baseStream.Position = _apparentStart + value;
        }
    }

    protected override void Dispose(bool disposing)
    {
        _baseStream?.Dispose();
        // With the field cleared, the null checks make later calls return -1, 0 or false.
        _baseStream = null;

        base.Dispose(disposing);
    }
}
