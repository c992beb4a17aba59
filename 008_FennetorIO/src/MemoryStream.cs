namespace Fennetor.IO;

/// <summary>
/// The IO memory stream.
/// </summary>
public class MemoryStream : Stream
{
    /// <summary>
    /// The wrapped stream that does all the work. Every member dereferences it without a check, so
    /// once Dispose has set it to null, any further call throws NullReferenceException instead of
    /// ObjectDisposedException.
    /// </summary>
    private System.IO.MemoryStream innerStream;
    
    /// <inheritdoc />
    public override bool CanRead => innerStream.CanRead;

    /// <inheritdoc />
    public override bool CanSeek => innerStream.CanSeek;

    /// <inheritdoc />
    public override bool CanWrite => innerStream.CanWrite;

    /// <inheritdoc />
    /// <exception cref="T:System.ObjectDisposedException">The stream has already been closed.</exception>
    public override void Flush()
    {
        innerStream.Flush();
    }
    
    public override long Length => innerStream.Length;

    public override long Position { get => innerStream.Position; set => innerStream.Position = value; }

    /// <inheritdoc />
    /// <returns>
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.Read(System.Byte[],System.Int32,System.Int32)" />
    ///     <para></para>
    /// </returns>
    /// <seealso cref="M:System.IO.MemoryStream.Read(System.Byte[],System.Int32,System.Int32)" />
    /// <param name="buffer">See <see cref="M:System.IO.MemoryStream.Read(System.Byte[],System.Int32,System.Int32)" /></param>
    /// <param name="offset">See <see cref="M:System.IO.MemoryStream.Read(System.Byte[],System.Int32,System.Int32)" /></param>
    /// <param name="count">See <see cref="M:System.IO.MemoryStream.Read(System.Byte[],System.Int32,System.Int32)" /></param>
    public override int Read(byte[] buffer, int offset, int count)
    {
        return innerStream.Read(buffer, offset, count);
    }

    /// <inheritdoc />
    /// <summary>
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.Seek(System.Int64,System.IO.SeekOrigin)" />
    ///     <para></para>
    /// </summary>
    /// <seealso cref="M:System.IO.MemoryStream.Seek(System.Int64,System.IO.SeekOrigin)" />
    public override long Seek(long offset, System.IO.SeekOrigin origin)
    {
        // Only System.IO.IOException is translated here. Argument errors, such as an invalid
        // origin or a position before the start, still reach the caller as the standard exception
        // types.
        try
        {
            return innerStream.Seek(offset, origin);
        }
        catch (System.IO.IOException ex)
        {
            // The original exception is passed in, so callers catch the product's IOException and
            // can still reach the standard failure through it.
            throw new IOException(ex);
        }
    }

    /// <inheritdoc />
    /// <summary>
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.SetLength(System.Int64)" />
    ///     <para></para>
    /// </summary>
    /// <seealso cref="M:System.IO.MemoryStream.SetLength(System.Int64)" />
    /// <param name="value">See <see cref="M:System.IO.MemoryStream.SetLength(System.Int64)" /></param>
    public override void SetLength(long value)
    {
        innerStream.SetLength(value);
    }

    /// <inheritdoc />
    /// <summary>
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.Write(System.Byte[],System.Int32,System.Int32)" />
    ///     <para></para>
    /// </summary>
    /// <seealso cref="M:System.IO.MemoryStream.Write(System.Byte[],System.Int32,System.Int32)" />
    /// <param name="buffer">See <see cref="M:System.IO.MemoryStream.Write(System.Byte[],System.Int32,System.Int32)" /></param>
    /// <param name="offset">See <see cref="M:System.IO.MemoryStream.Write(System.Byte[],System.Int32,System.Int32)" /></param>
    /// <param name="count">See <see cref="M:System.IO.MemoryStream.Write(System.Byte[],System.Int32,System.Int32)" /></param>
    public override void Write(byte[] buffer, int offset, int count)
    {
        // As in Seek, only I/O failures are rewrapped. A write to a stream built as not writable,
        // or past the end of a fixed buffer, still surfaces as the standard exception type.
        try
        {
            innerStream.Write(buffer, offset, count);
        }
        catch (System.IO.IOException ex)
        {
            throw new IOException(ex);
        }
    }

    /// <inheritdoc />
    /// <summary>
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.Dispose(System.Boolean)" />
    ///     <para></para>
    /// </summary>
    /// <seealso cref="M:System.IO.MemoryStream.Dispose(System.Boolean)" />
    /// <param name="disposing">True, to dispose managed and unmanaged resources, or false to dispose unmanaged resources only.</param>
    protected override void Dispose(bool disposing)
    {
        // The null check makes a second Dispose call a no-op for the inner stream. The base class
        // is still told on every call.
        if (innerStream != null)
        {
            innerStream.Dispose();
            // Clearing the field releases the inner stream and its buffer even while this wrapper
            // stays referenced.
            innerStream = null;
        }
        // The base runs after the inner stream is released, so it never sees a half-disposed
        // wrapper.
        base.Dispose(disposing);
    }
    /// <summary>
    /// Setting a capacity below Length, or on a stream built over a caller's buffer, fails in the
    /// inner stream.
    /// </summary>
    public virtual int Capacity { get => innerStream.Capacity; set => innerStream.Capacity = value; }

    /// <summary>
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.GetBuffer" />
    ///     <para></para>
    /// </summary>
    /// <seealso cref="M:System.IO.MemoryStream.GetBuffer" />
    public virtual byte[] GetBuffer()
    {
        // Returns the live backing array, not a copy, and it may be longer than Length. Streams
        // built over a buffer without publiclyVisible set to true refuse this call.
        return innerStream.GetBuffer();
    }

    /// <summary>
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.ToArray" />
    ///     <para></para>
    /// </summary>
    /// <seealso cref="M:System.IO.MemoryStream.ToArray" />
    public virtual byte[] ToArray()
    {
        // Always a fresh copy of exactly Length bytes, independent of Position.
        return innerStream.ToArray();
    }

    /// <summary>
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.WriteTo(System.IO.Stream)" />
    ///     <para></para>
    /// </summary>
    /// <seealso cref="M:System.IO.MemoryStream.WriteTo(System.IO.Stream)" />
    /// <param name="stream">See <see cref="M:System.IO.MemoryStream.WriteTo(System.IO.Stream)" /></param>
    public virtual void WriteTo(Stream stream)
    {
        // Writes the whole content from offset zero, whatever the current Position.
        innerStream.WriteTo(stream);
    }
    /// <summary>
    /// Creates a growable stream with no initial bytes.
    /// </summary>
    public MemoryStream()
    {
        innerStream = new System.IO.MemoryStream();
    }
    
    /// <inheritdoc />
    /// <param name="buffer">See <see cref="System.IO.MemoryStream.MemoryStream(System.Byte[])" /></param>
    public MemoryStream(byte[] buffer)
    {
        // The caller's array is used in place. Writes change it, and the stream cannot grow past
        // its length.
        innerStream = new System.IO.MemoryStream(buffer);
    }

    /// <inheritdoc />
    /// <param name="capacity">See <see cref="System.IO.MemoryStream.MemoryStream(System.Int32)" /></param>
    public MemoryStream(int capacity)
    {
        innerStream = new System.IO.MemoryStream(capacity);
    }
    
    /// <inheritdoc />
    /// <param name="buffer">See <see cref="System.IO.MemoryStream.MemoryStream(System.Byte[],System.Boolean)" /></param>
    /// <param name="writable">See <see cref="System.IO.MemoryStream.MemoryStream(System.Byte[],System.Boolean)" /></param>
    public MemoryStream(byte[] buffer, bool writable)
    {
        innerStream = new System.IO.MemoryStream(buffer, writable);
    }
    
    /// <inheritdoc />
    /// <param name="buffer">See <see cref="System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32)" /></param>
    /// <param name="index">See <see cref="System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32)" /></param>
    /// <param name="count">See <see cref="System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32)" /></param>
    public MemoryStream(byte[] buffer, int index, int count)
    {
        // Only the slice from index through index + count is exposed. For example, index 4 with
        // count 10 gives Length 10, with Position zero mapping to buffer[4].
        innerStream = new System.IO.MemoryStream(buffer, index, count);
    }
    
    /// <inheritdoc />
    /// <param name="buffer">See <see cref="System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32,System.Boolean)" /></param>
    /// <param name="index">See <see cref="System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32,System.Boolean)" /></param>
    /// <param name="count">See <see cref="System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32,System.Boolean)" /></param>
    /// <param name="writable">See <see cref="System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32,System.Boolean)" /></param>
    public MemoryStream(byte[] buffer, int index, int count, bool writable)
    {
        innerStream = new System.IO.MemoryStream(buffer, index, count, writable);
    }
    
    /// <inheritdoc />
    /// <param name="buffer">
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32,System.Boolean,System.Boolean)" />
    ///     <para></para>
    /// </param>
    /// <param name="index">
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32,System.Boolean,System.Boolean)" />
    ///     <para></para>
    /// </param>
    /// <param name="count">
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32,System.Boolean,System.Boolean)" />
    ///     <para></para>
    /// </param>
    /// <param name="writable">
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32,System.Boolean,System.Boolean)" />
    ///     <para></para>
    /// </param>
    /// <param name="publiclyVisible">
    /// <para></para>
    ///     See <see cref="M:System.IO.MemoryStream.MemoryStream(System.Byte[],System.Int32,System.Int32,System.Boolean,System.Boolean)" />
    ///     <para></para>
    /// </param>
    public MemoryStream(byte[] buffer, int index, int count, bool writable, bool publiclyVisible)
    {
        innerStream = new System.IO.MemoryStream(buffer, index, count, writable, publiclyVisible);
    }
}
