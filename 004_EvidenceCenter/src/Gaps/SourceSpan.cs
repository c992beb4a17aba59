/// <summary>
/// Where a node stands in its source text: start offset and length in characters, and the
/// 0-based column and line it starts on.
/// </summary>
public sealed class SourceSpan
{
    public SourceSpan(int start, int length, int column, int line)
    {
        Start = start;
        Length = length;
        Column = column;
        Line = line;
    }

    public int Start { get; }

    public int Length { get; }

    public int Column { get; }

    public int Line { get; }
}
