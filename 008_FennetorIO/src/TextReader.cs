namespace Fennetor.IO;

/// <summary>
/// The IO base text reader implementation.
/// </summary>
public abstract class TextReader : System.IO.TextReader
{
    /// <inheritdoc />
    protected TextReader()
    {
    }
}
