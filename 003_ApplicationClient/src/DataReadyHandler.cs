using System;

public sealed class DataReadyHandler
{
    /// <summary>
    /// The attribute applies to fields and keeps this token out of formatter-based serialization.
    /// </summary>
    [NonSerialized]
    internal string Token;
}
