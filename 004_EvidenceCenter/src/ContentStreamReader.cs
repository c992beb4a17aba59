/*
 * Wraps a stream given at construction and copies its content into a caller-supplied destination,
 * using a fixed 4096-byte buffer and honoring cancellation.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

public class ContentStreamReader : IStreamWriter
{
    private readonly Stream fileStream;
    private readonly int bufferSize = 4096;
    private readonly string label = string.Empty;

    public ContentStreamReader(Stream fileStream) => this.fileStream = fileStream;
    /// <summary>
    /// Copying starts at the wrapped stream's current position, so a stream already read to its end
    /// copies nothing.
    /// </summary>
    public Task WriteAsync(Stream destination, CancellationToken cancellationToken) =>
        GetSourceStream().CopyToAsync(destination, GetBufferSize(), cancellationToken);

    public Stream GetSourceStream() => fileStream;

    public int GetBufferSize() => bufferSize;

    public string GetLabel() => label;

    public string FileExtension() => GetLabel();
}
