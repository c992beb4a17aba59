using System;
using System.Text;

namespace Fennetor.IO;

/// <summary>
/// The IO string writer.
/// </summary>
public class StringWriter : System.IO.StringWriter
{
    /// <inheritdoc />
    public StringWriter()
    {
    }
    
    /// <inheritdoc />
    public StringWriter(IFormatProvider formatProvider)
        : base(formatProvider)
    {
    }

    /// <inheritdoc />
    public StringWriter(StringBuilder sb)
        : base(sb)
    {
    }

    /// <inheritdoc />
    public StringWriter(StringBuilder sb, IFormatProvider formatProvider)
        : base(sb, formatProvider)
    {
    }
}
