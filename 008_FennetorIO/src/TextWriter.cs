using System;

namespace Fennetor.IO;

/// <summary>
/// The IO base text writer implementation.
/// </summary>
public abstract class TextWriter : System.IO.TextWriter
{

    /// <inheritdoc />
    protected TextWriter()
    {
    }

    /// <inheritdoc />
    protected TextWriter(IFormatProvider formatProvider)
        : base(formatProvider)
    {
    }
}
