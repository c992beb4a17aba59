namespace Fennetor.IO;

/// <summary>
/// The IO string reader.
/// </summary>
public class StringReader : System.IO.StringReader
{
    /// <inheritdoc />
    public StringReader(string s)
        : base(s)
    {
    }
}
