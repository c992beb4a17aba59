/*
 * Copies a caller-supplied source stream into the stream held from construction. Buffer size and
 * label can be changed through setters, and they must be set before ExportAsync runs to take
 * effect.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;

public class ContentStreamWriter : IStreamExporter
{
    private readonly Stream fileStream;
    private int bufferSize = 4096;
    private string label = string.Empty;

    public ContentStreamWriter(Stream fileStream) => this.fileStream = fileStream;
    /// <summary>
    /// Here GetSourceStream returns the copy's destination, not its source.
    /// </summary>
    public Task ExportAsync(Stream source, CancellationToken cancellationToken) =>
        source.CopyToAsync(GetSourceStream(), GetBufferSize(), cancellationToken);

    public Stream GetSourceStream() => fileStream;

    public int GetBufferSize() => bufferSize;

    /// <summary>
    /// CopyToAsync rejects a size of zero or less, so a bad value only surfaces when ExportAsync
    /// runs.
    /// </summary>
    public void SetBufferSize(int value) => bufferSize = value;

    public string GetLabel() => label;

    public void SetLabel(string value) => label = value;

    public string FileExtension() => GetLabel();
}
