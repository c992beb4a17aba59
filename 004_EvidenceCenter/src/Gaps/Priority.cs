/// <summary>
/// Kind of a stream copy failure, carried by StreamCopyException.
/// </summary>
public enum Priority
{
}
