public enum StatusCode
{
    Error,
    Ok,
    Warning
}
