/*
 * Exception that carries a Priority value and a separate detail string beside the usual message
 * and inner exception.
 */
using System;

public class StreamCopyException : Exception
{
    private readonly Priority part;
    private readonly string message;

    public StreamCopyException(
        Priority part,
        string message     = null,
        Exception inner    = null,
        string src         = ""
    ) : base(message, inner) {
        // The detail comes from src, not message, so GetDetail may differ from Message.
        this.message = src;
        this.part = part;
    }

    public Priority GetErrorKind() => part;

    public string GetDetail() => message;
}
